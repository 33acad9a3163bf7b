/*
 * Drives a shop popup with two tabs: an item list read from ShopModel and a coin purchase view
 * whose figures arrive in an event. show subscribes to SHOP_INFO and SHOP_GOLDBUY_INFO and
 * requests the list; the SHOP_INFO event runs init to rebuild the grid of ShopItemDatil cells,
 * while the coin event runs buygoldinit and fills the coin labels from its data. Buttons only send
 * requests, OPShopInfo on 10001 or OPBuyCoin on 10003, with a type code and start the loading
 * indicator; the views change when the events arrive. hide removes both listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using Shop;

public class ShopUIContent : KUIContent
{
    //杂货铺 购买金币
    public UISprite ShopS;
    public UIButton ShopB;
    public UISprite GoldBuyS;
    public UIButton GoldBuyB;

    public UILabel RoleLv;
    public UILabel VIPLv;
    public UILabel ZuanShi;
    public UILabel Gold;

    public UILabel CoinNums;
    public UILabel Coin;
    public UILabel CoinPrice;
    public UILabel CanBuyNums;

    //商店
    public UIGrid grid;
    public GameObject scrollGrid;
    public GameObject shopItem;
    /// <summary>
    /// Cells reused by every init; hide leaves this list in place, so the cells survive between
    /// shows.
    /// </summary>
    private List<ShopItemDatil> itemList;



    void Awake()
    {
        base.Awake();

    }
    public override void show()
    {

        if (itemList == null)
        {
            itemList = new List<ShopItemDatil>();
        }
        ModelManager.Instance.kDispatcher.AddEventListener(ShopCommand.SHOP_INFO, onShopInfo);
        ModelManager.Instance.kDispatcher.AddEventListener(ShopCommand.SHOP_GOLDBUY_INFO, onGoldBuyInfo);
        transform.GetComponent<UIPanel>().depth = 2;
        // Asks for the list; the grid is filled later when onShopInfo runs.
        sendCodeInit(1);


    }
    public override void hide()
    {
        ModelManager.Instance.kDispatcher.RemoveEventListener(ShopCommand.SHOP_INFO, onShopInfo);
        ModelManager.Instance.kDispatcher.RemoveEventListener(ShopCommand.SHOP_GOLDBUY_INFO, onGoldBuyInfo);
    }

//购买金币
    private void onGoldBuyInfo(KBaseEvent<string, KEventArgs> args) {
        buygoldinit();       
        
        PlayerBasicInfoModel model = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
        // The event data must carry canBuyNums as an int and non-null coin and coinPrice values;
        // the remaining-buys count is wrapped in a color tag.
        CoinNums.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@ShopCount"), new string[] { "[00ffff]" + (int)args.data.Get("canBuyNums") });
        Coin.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@ShopCoins"), new string[] { args.data.Get("coin").ToString()});
        CoinPrice.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@ShopCost"), new string[] { args.data.Get("coinPrice").ToString() });
	    int viplv = model.getVipLevel();
        // The VIP level selects the privilege row whose buyCoinTimes is shown beside it.
        vipPrivilegeData vipData = DataManager.Instance.GetData<vipPrivilegeData>(viplv);
        CanBuyNums.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@ShopVip"), new string[] { viplv.ToString(), vipData.buyCoinTimes.ToString() });
    
    }

//shopinfo
   private void onShopInfo(KBaseEvent<string, KEventArgs> args)
    {
        init();
    }

    private void buygoldinit() {
        // Coin tab: hides the ShopBuy menus, shows the buyGold ones, then refreshes the header
        // shared with init (role level, getCoin in Gold, VIP level, getGold in ZuanShi).
        btnMenuInit(2, "ShopBuy", "buyGold");

        PlayerBasicInfoModel model = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
        RoleModel rolemodel = ModelManager.Instance.GetModel<RoleModel>();
        RoleLv.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@GuildLevel"), new string[] { rolemodel.mainRole.level.ToString() });
        Gold.text = model.getCoin().ToString();
        VIPLv.text = "VIP " + model.getVipLevel().ToString();
        ZuanShi.text = model.getGold().ToString();
    
    }
   
    private void init()
    {
        // Shop tab: hides the buyGold menus, shows the ShopBuy ones, then refreshes the same
        // header as buygoldinit.
        btnMenuInit(1, "buyGold", "ShopBuy");
        PlayerBasicInfoModel model = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
        RoleModel rolemodel = ModelManager.Instance.GetModel<RoleModel>();
        RoleLv.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@GuildLevel"), new string[] { rolemodel.mainRole.level.ToString() });
        Gold.text = model.getCoin().ToString();
        VIPLv.text = "VIP " + model.getVipLevel().ToString();
        ZuanShi.text = model.getGold().ToString();
  
        ShopModel shopModel = ModelManager.Instance.GetModel<ShopModel>();
        List<Shop.ShopItemInfo> shopItemList = shopModel.getShopItemList();

        int len =  shopItemList.Count;


        // Existing cells are reused and re-enabled, new ones are created under scrollGrid and
        // named by index, which ShopItemDatil parses to place its bubble, and cells past the new
        // count are hidden, not destroyed; e.g. 9 old cells and 6 items reuse 0 to 5 and hide 6 to
        // 8.
        int oldlen = itemList.Count;
        for (int i = 0; i < len; i++)
        {
            ShopItemDatil itemView;
            if (i < oldlen)
            {
                itemView = itemList[i];
                itemView.gameObject.active = true;
            }
            else
            {
                GameObject item = NGUITools.AddChild(scrollGrid.gameObject, shopItem);
                item.transform.localScale = new Vector3(1, 1, 1);
                item.name = i.ToString();


                itemView = item.GetComponent<ShopItemDatil>();
                itemList.Add(itemView);

            }
            itemView.initData(shopItemList[i]);
         
        }

        // 把剩余的道具界面隐藏 剩下的不显示了        
        for (int i = len; i < oldlen; i++)
        {
            ShopItemDatil itemView = itemList[i];
            itemView.gameObject.active = false;
        }

        //重新设置位置信息
        UIScrollView container = grid.transform.parent.GetComponent<UIScrollView>();
        // The grid's parent must hold a UIScrollView; the grid is laid out again and the view is
        // reset to its start.
        grid.repositionNow = true;
        container.ResetPosition();
    }



//请求协议
    private void sendCodeInit(int _type)
    {
        // Type codes sent here: 1 from show, 3 from onBuyAllClick and 4 after the refresh confirm;
        // ShopItemDatil sends 2 for a single entry.
        Shop.OPShopInfo msg = new Shop.OPShopInfo();
        msg.type = _type;
        PacketManager.getInstance().sendProto(10001, msg);
        LoadingMCManager.Instance.StartLoading(ShopCommand.LOADING_NAME);
    }

    private void sendCodeGoldBuyInit(int _type)
    {
        Shop.OPBuyCoin msg = new Shop.OPBuyCoin();
        msg.type = _type;
        PacketManager.getInstance().sendProto(10003, msg);
        LoadingMCManager.Instance.StartLoading(ShopCommand.LOADING_NAME);
    }

//杂货铺点击
    public void onShopBtnClick() {
        // Switches to the shop tab from the cached ShopModel list without sending a new request.
        init();
    }
 
//购买金币点击
    public void onGoldBuyBtnClick()
    {
        // OPBuyCoin type 1 asks for the coin view data; the single and all buttons send 2 and 3.
        sendCodeGoldBuyInit(1);
    }
	
   
    public void onRefreshClick()
    {
        ShopModel shopModel = ModelManager.Instance.GetModel<ShopModel>();

        // refreshCount is capped at 9 to index REFRESH_COST, e.g. 12 refreshes use
        // REFRESH_COST[9], so the table needs at least 10 entries.
        int count = shopModel.refreshCount > 9 ? 9 : shopModel.refreshCount;
        Params msg = new Params();
        msg.Set("text", HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@ShopRefreshContent"), new string[] { ShopCommand.REFRESH_COST[count].ToString() }));


        // The confirm panel calls OnTipOKButtonClick, which sends the refresh request as type 4.
        msg.Set("onOKButtonClick", new TipPanel.OKButtoClickDelegate(OnTipOKButtonClick));

        SendNotification("ShowConfirmPanel", msg);
    }

    public void onBuyAllClick()
    {
        sendCodeInit(3);
    }

    //确认刷新
    private void OnTipOKButtonClick()
    {
        //发送刷新请求
        sendCodeInit(4);
    }

    //购买金币
    public void onGoldBuySingleBtnClick()
    {
        sendCodeGoldBuyInit(2);
    }
    public void onGoldBuyAllBtnClick()
    {
        sendCodeGoldBuyInit(3);
    }

//按钮状态切换 _btnType(1 杂货铺 2 金币)
    private void btnMenuInit(int _btnType,string _hideMenu,string _showMenu) {
       
        // The active tab's button gets btn_105 and the other btn_106; then the _hideMenu children
        // under Up, middle and down are disabled and the _showMenu ones enabled, so each named
        // child must exist under all three.
        if (_btnType==1) {

            ShopS.spriteName = "btn_105";
            ShopB.normalSprite = "btn_105";
            GoldBuyS.spriteName = "btn_106";
            GoldBuyB.normalSprite = "btn_106";
        }
        else
        {
            ShopS.spriteName = "btn_106";
            ShopB.normalSprite = "btn_106";
            GoldBuyS.spriteName = "btn_105";
            GoldBuyB.normalSprite = "btn_105";
        }

        transform.Find("Up/" + _hideMenu).gameObject.active=false;
        transform.Find("middle/" + _hideMenu).gameObject.active = false;
        transform.Find("down/" + _hideMenu).gameObject.active = false;

        transform.Find("Up/" + _showMenu).gameObject.active = true;
        transform.Find("middle/" + _showMenu).gameObject.active = true;
        transform.Find("down/" +_showMenu).gameObject.active = true;
    
    }

    public void onClose() {
        UIManager.Instance.HidePop(this.gameObject, true);
    }

}
