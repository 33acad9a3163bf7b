/*
 * Fills one cell of a shop grid with an item's name, icon, quality border, price, count or level
 * and discount badge, and sends the purchase request for it. One of three init methods sets type
 * to 1 for a ShopItemInfo entry, 2 for an alliance entry or 3 for an honor entry, and
 * onBuyBtnClick switches on that type to build the matching packet. onIconClick toggles a
 * description bubble built from item or equipment config. Awake must run first so the child
 * widgets are found before any init call.
 */
using UnityEngine;
using System;
using PureMVC.Interfaces;
using Shop;
using HonorShop;



/**
 * 商店物品细节展现
 * 
 * **/
public class ShopItemDatil : KUIContent
{
    UILabel name;
    UIButton IconBtn;
    UISprite Icon;
    UISprite IconBorder;
    UISprite GoldIcon;
    UILabel Price;
    UISprite DiscountIcon;

    //背景信息
    ShopItemInfo shopInfo;
    Alliance.AllianceShopItem allianceShop;
    HonorShop.HonorShopItem honorShop;

    //数目和等级显示，背景框  
    UILabel ItemCount;
    UILabel ItemLv;
    UISprite InstructionBg;
    UILabel Instruction;

    // 商店类型
    int type;

    //道具id
    int itemId;

    int n;

    //道具类型
    int itemType = 3;
    void Awake()
    {
        base.Awake();
        name = transform.Find("Name").GetComponent<UILabel>();
        Icon = transform.Find("Icon").GetComponent<UISprite>();
        IconBtn = transform.Find("Icon").GetComponent<UIButton>();
        IconBorder = transform.Find("IconBorder").GetComponent<UISprite>();

        GoldIcon = transform.Find("PriceIcon").GetComponent<UISprite>();
        DiscountIcon = transform.Find("DiscountIcon").GetComponent<UISprite>();
        Price= transform.Find("Price").GetComponent<UILabel>();

        ItemCount = transform.Find("ItemCount").GetComponent<UILabel>();
        ItemLv = transform.Find("ItemLv").GetComponent<UILabel>();
        InstructionBg = transform.Find("Instrustion").GetComponent<UISprite>();
        Instruction = transform.Find("Instrustion/Label").GetComponent<UILabel>();
        // The description bubble starts hidden; onIconClick toggles it.
        InstructionBg.gameObject.SetActive(false);
    }

    public void initData(ShopItemInfo _shopInfo) {
        this.type = 1;
        this.shopInfo = _shopInfo;
        this.itemId = this.shopInfo.itemId;
        int buytype = this.shopInfo.buyType;
        // buyType 1 selects one currency icon, any other value the other.
        if (buytype==1) {
            GoldIcon.spriteName = "icon_01";
        }
        else
        {
            GoldIcon.spriteName = "icon_02";
        }
        Price.text = this.shopInfo.buyPrice.ToString();
        itemType = shopInfo.itemType;

        // Integer division by 10000 takes the category, e.g. itemType 30012 gives 3 and reads
        // itemData, 40005 gives 4 and reads equipData; any other category leaves name, icon, level
        // and count unchanged.
        if (itemType / 10000 == 3)
        {

            itemData data = DataManager.Instance.GetData<itemData>(this.shopInfo.itemId);
            name.text = this.getItemNameColor(data.quality) + data.name;
            // The sprite name is the second '/'-separated segment of the icon path, cut at its
            // first '.', e.g. "icons/potion.png" gives "potion"; the path needs at least one '/'.
            Icon.spriteName = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
            IconBtn.normalSprite =  data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
            IconBorder.spriteName = getIconBorder(data.quality);
            // Consumables show a count and no level; equipment below shows a level and no count.
            ItemLv.text = string.Empty;
            ItemCount.text = "x" + shopInfo.itemCount;
        }
        else if(itemType/10000==4)
        {
            equipData data = DataManager.Instance.GetData<equipData>(this.shopInfo.itemId);
            name.text = this.getItemNameColor(data.quality) + data.name;
            Icon.spriteName = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
            IconBtn.normalSprite = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
            IconBorder.spriteName = getIconBorder(data.quality);
            ItemLv.text = "Lv" + data.level;
            ItemCount.text = string.Empty;
        }

        //折扣显示
        int buyDiscount = shopInfo.buyDiscont;
        // Only discounts 10, 50, 80 and 100 set the badge; 100 clears it, and any other value
        // keeps the previous sprite.
        switch (buyDiscount)
        {
            case 10:
                DiscountIcon.spriteName = "img_210";
                break;
            case 50:
                DiscountIcon.spriteName = "img_209";
                break;
            case 80:
                DiscountIcon.spriteName = "img_208";
                break;
            case 100:
                DiscountIcon.spriteName = string.Empty;
                break;
        }
    }
    /// <summary>
    /// Alliance entries show no currency icon or discount badge; the count label shows remTime, the
    /// price is the contribution cost with a fixed suffix, and item data always comes from
    /// itemData.
    /// </summary>
    public void initAllianceData(Alliance.AllianceShopItem _info) {
        this.type = 2;
        allianceShop = _info;
        itemId = _info.id;
        GoldIcon.spriteName = string.Empty;
        itemData data = DataManager.Instance.GetData<itemData>(_info.id);
       
        this.name.text = getItemNameColor(data.quality) + data.name;
        this.Icon.spriteName = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
        IconBtn.normalSprite = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
        this.IconBorder.spriteName = getIconBorder(data.quality);
        this.ItemLv.text = string.Empty;
        DiscountIcon.spriteName = string.Empty;
        this.ItemCount.text = allianceShop.remTime.ToString();
        this.Price.text = _info.contribution+"贡献值";
    }
    /// <summary>
    /// Honor entries show no count; the price is costHonor followed by the localized honor word.
    /// </summary>
    public void initHonorShopData(HonorShop.HonorShopItem _info)
    {
        this.type = 3;
        honorShop = _info;
        GoldIcon.spriteName = string.Empty;
        itemId = _info.itemId;
        itemData data = DataManager.Instance.GetData<itemData>(_info.itemId);
        
        this.name.text = getItemNameColor(data.quality) + data.name;
        this.Icon.spriteName = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
        IconBtn.normalSprite = data.icon.Split(new Char[] { '/' })[1].Split(new Char[] { '.' })[0];
        this.IconBorder.spriteName = getIconBorder(data.quality);
        this.ItemLv.text = string.Empty;
        DiscountIcon.spriteName = string.Empty;
        this.ItemCount.text = string.Empty;
        this.Price.text = _info.costHonor + DataManager.Instance.parseLanSymbol("@Honor");
    }
    /// <summary>
    /// A click on an open bubble hides it; opening it rebuilds the text every time.
    /// </summary>
    public void onIconClick()
    {
        if (this.InstructionBg.gameObject.activeSelf)
        {
            this.InstructionBg.gameObject.SetActive(false);
        }
        else
        {
            this.InstructionBg.gameObject.SetActive(true);
            // Equipment text is the colored name with one star per data.star, the part name, then
            // either a damage range or a single attribute, then the count of random attributes.
            if (itemType / 10000 == 4)
            {
                string showdesc = string.Empty;

                equipData data = DataManager.Instance.GetData<equipData>(this.shopInfo.itemId);

                int starNum = data.star;
                int quality = data.quality;

                string star=string.Empty;
                for (int i = 0; i < starNum; i++) {
                    star += "★";
                }

                // equipAttr is a comma list of key_value pairs: with two or more entries the
                // values of the first two form a range, e.g. "1_10,2_20" gives 10 - 20; with one
                // entry the key names the attribute, e.g. "5_30" gives the @AttrName_5 text and
                // +30.
                string[] equipAttr = data.equipAttr.Split(new Char[] { ',' });
                showdesc += getItemNameColor(data.quality) + data.name + star + "\n";
                showdesc += "[ffffff]"+data.partName + "\n[ffffff]";
                if (equipAttr.Length > 1)
                {
                    string[] arr = equipAttr[0].Split(new Char[] { '_' });
                    showdesc += GetLangValue("@Damage") + arr[1];
                    arr = equipAttr[1].Split(new Char[] { '_' });
                    showdesc += " - " + arr[1];
                }
                else
                {
                    string[] arr = equipAttr[0].Split(new Char[] { '_' });
                    showdesc += GetLangValue("@AttrName_" + arr[0]) + " +" + arr[1];
                }
                showdesc += "\n";
                // Random attribute count is quality minus 1, floored at 0: quality 4 gives 3,
                // quality 1 or 0 gives 0.
                showdesc += "[ffff00]购买后产生" + (quality > 1 ? quality - 1 : 0) + "条随机属性\n";
                if (0 < starNum)
                {
                    showdesc += "[ffff00]星标装备生成的属性更好\n";
                }
                showdesc += "\n[ffffff]也可用于锻造，紫装可锻造出橙装，橙装可锻造出神器";
                Instruction.text = showdesc;
            }
            else
            {
                itemData data = DataManager.Instance.GetData<itemData>(itemId);
                Instruction.text = getItemNameColor(data.quality) + data.name + "\n[ffffff]" + data.desc;
            }
            // The bubble background is 20 units taller than its label.
            InstructionBg.height = this.Instruction.height + 20;

            // The cell's name must parse as an int; ShopUIContent names cells by index, and
            // (num+1)%3==0 holds for 2, 5, 8 and so on, so those cells put the bubble at x -200.
            int num = int.Parse(gameObject.name);

            if((num+1)%3==0)
            {
                InstructionBg.transform.localPosition = new Vector3(-200,40,0);
            }
        }
    }

    //按钮点击
    public void onBuyBtnClick() {

        // Type 1 sends OPShopInfo type 2 with the entry id as a string on 10001, type 2 the
        // alliance buy on 9015, type 3 the honor buy on 19003; each starts the shop loading
        // indicator, and a cell with no init call sends nothing.
        if(type==1)
        {   //杂货铺
            Shop.OPShopInfo msg = new Shop.OPShopInfo();           
            msg.type = 2;
            msg.itemId = this.shopInfo.id.ToString();
            PacketManager.getInstance().sendProto(10001, msg);
            LoadingMCManager.Instance.StartLoading(ShopCommand.LOADING_NAME);
        }

        else if(type==2)
        {   //同盟商店
            Alliance.HPAllianceShopBuyC msg = new Alliance.HPAllianceShopBuyC();
            msg.id = this.allianceShop.id;
            msg.type = this.allianceShop.type;
            PacketManager.getInstance().sendProto(9015, msg);
            LoadingMCManager.Instance.StartLoading(ShopCommand.LOADING_NAME);
        }
        else if(type==3)
        {
            HonorShop.HPHonorBuy msg = new HonorShop.HPHonorBuy();
            msg.id = this.honorShop.id;
            PacketManager.getInstance().sendProto(19003, msg);
            LoadingMCManager.Instance.StartLoading(ShopCommand.LOADING_NAME);
        }
       
    }
    
//获取边框图片
    private string getIconBorder(int _quality)
    {
        
        // Maps quality 0 to 5 to a border sprite, with 0 and 1 sharing one; any other quality
        // returns an empty name.
        string IconBorder = string.Empty;
        switch (_quality)
        {
            case 0:      
                IconBorder = "img_36";
                break;
            case 1:              
                IconBorder = "img_36";
                break;
            case 2:                
                IconBorder = "img_37";
                break;
            case 3:
                IconBorder = "img_38";
                break;
            case 4:                
                IconBorder = "img_39";
                break;
            case 5:               
                IconBorder = "img_40";
                break;
        }
        return IconBorder;
    }

//获取文本颜色
    private string getItemNameColor(int _quality)
    {
        // Returns an NGUI color tag to prefix the name, white for both 0 and 1; qualities outside
        // 0 to 5 give no prefix, so the name keeps the label's color.
        string str = string.Empty;
        switch (_quality) { 
            case 0:
                str = "[ffffff]";
                break;
            case 1:
                str = "[ffffff]";
                break;
            case 2:
                str = "[00ff00]";
                break;
            case 3:
                str = "[009cff]";
                break;
            case 4:
                str = "[ff00ff]";
                break;
            case 5:
                str = "[ffff00]";
                break;
        }
        return str;
    }


}
