/*
 * Shows the recharge shop and VIP progress. show registers onRechargeInfo for RECHARGE_INFO, fills
 * the VIP labels and progress bar from the player's level and recharge total, then requests the
 * shop list. RechargeCommand turns the server's reply into the event, and onRechargeInfo builds or
 * reuses one RechargeItem per shop entry. Clicking an entry starts an SDK order with its product
 * id. hide removes the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// One shop entry. Awake looks up its child objects Name, Price, ShouChong and Icon, so initData
/// must run after Awake.
/// </summary>
public class RechargeItem : KUIContent
{
    private UILabel Name;
    private UILabel Price;
    private UISprite FirstCharge;
    private UISprite Icon;
    private UIButton IconB;

    private int amount;
    private string productId;

    public RechargeItem()
        : base()
    {
    }

    void Awake()
    {
        base.Awake();
        Name = transform.Find("Name").GetComponent<UILabel>();
        Price = transform.Find("Price").GetComponent<UILabel>();
        FirstCharge = transform.Find("ShouChong").GetComponent<UISprite>();
        Icon = transform.Find("Icon").GetComponent<UISprite>();
        IconB = transform.Find("Icon").GetComponent<UIButton>();
    }

    public void initData(Recharge.ShopItem itemInfo)
    {
        // Product type 0 shows a gold amount, plus a badge sprite when ratio is above zero. Any
        // other type shows as a month card without the badge.
        if (itemInfo.productType == 0)
        {
            Name.text = itemInfo.gold.ToString();
            Icon.spriteName = "icon_23";
            IconB.normalSprite = "icon_23";
            if (0 < itemInfo.ratio)
            {
                FirstCharge.spriteName = "img_175";
            }
            else
            {
                FirstCharge.spriteName = string.Empty;
            }
        }
        else
        {
            Name.text = DataManager.Instance.parseLanSymbol("@MonthCard");
            FirstCharge.spriteName = string.Empty;
            Icon.spriteName = "icon_01a";
            IconB.normalSprite = "icon_01a";
        }
        // Every order is placed for a quantity of one.
        amount = 1;
        // Keeps only the text before the first dot, so "abc.def" gives "abc"; an id without a dot
        // is kept whole.
        string[] productIds = itemInfo.productId.Split('.');
        productId = productIds[0];
        Price.text = DataManager.Instance.parseLanSymbol("@RMB") + itemInfo.productPrice.ToString();
    }

    public void on_RechargeClick()
    {
        SDKUtility.Instance.orderForm(amount, productId);
    }

}


public class RechargeUIContent : KUIContent
{
    List<RechargeItem> itemList;
    public GameObject scrollGrid;
    public GameObject shopItem;
    UIGrid grid;
    public UIPanel scrollPanel;

    public List<vipPrivilegeData> vipDataList;
    public UILabel VIPLevel;
    public UILabel VIPLabel1;
    public UILabel VIPLabel2;
    public UILabel VIPLabel3;
    public UILabel VIPLabel4;
    public Transform progress;

    void Awake()
    {
        base.Awake();
        vipDataList = new List<vipPrivilegeData>();
        VIPLabel1 = transform.Find("Container/contents/VIPLabel1").GetComponent<UILabel>();
        VIPLabel2 = transform.Find("Container/contents/VIPLabel2").GetComponent<UILabel>();
        VIPLabel3 = transform.Find("Container/contents/VIPLabel3").GetComponent<UILabel>();
        progress = transform.Find("Container/contents/progressBar");//vip进度条

        grid = transform.Find("Container/ScrollView/Grid").GetComponent<UIGrid>();
    }

    public override void show()
    {
        if (null == itemList)
        {
            itemList = new List<RechargeItem>();
        }
        // Registered before the fetch request goes out so that the reply event is caught; hide
        // must run to remove it.
        ModelManager.Instance.kDispatcher.AddEventListener(RechargeCommand.RECHARGE_INFO, onRechargeInfo);

        Dictionary<int, BaseData> vipDatas = DataManager.Instance.GetAllData<vipPrivilegeData>();
        vipPrivilegeData dataT;
        foreach (KeyValuePair<int, BaseData> item in vipDatas)
        {
            dataT = item.Value as vipPrivilegeData;
            vipDataList.Add(dataT);
        }


        PlayerBasicInfoModel proxy = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
        int vipLevel = proxy.getVipLevel();
        // At level 15 both level labels show the current level and the bar is full, and no
        // next-level row is read.
        if (vipLevel == 15)
        {
            VIPLabel1.text = "VIP等级已达到最大等级";
            VIPLabel2.text = "VIP" + vipLevel;
            VIPLabel3.text = "VIP" + vipLevel;
            progress.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            double allMoney = proxy.getRecharge();
            // Reads the next level's gold threshold by list position, so vipDataList must hold the
            // levels above the current one in level order.
            double lessMoney = vipDataList[vipLevel + 1].gold - allMoney;
            VIPLabel1.text = "再充值[ffab00]" + lessMoney + "元宝[ffffff]即可成为[ffab00]VIP" + (vipLevel + 1);
            VIPLabel2.text = "VIP" + vipLevel;
            VIPLabel3.text = "VIP" + (vipLevel + 1);
            // allMoney plus lessMoney equals the next threshold, so the bar shows the share
            // reached: 300 recharged toward a 500 threshold gives a scale of 0.6.
            progress.localScale = new Vector3((float)allMoney / (float)(allMoney + lessMoney), 1, 1);
        }

        sendCodeInit();
    }

    public override void hide()
    {
        ModelManager.Instance.kDispatcher.RemoveEventListener(RechargeCommand.RECHARGE_INFO, onRechargeInfo);
    }

    /// <summary>
    /// Existing entries are reused by position and new ones are created only for the extra items;
    /// if the new list is shorter, the leftover entries are hidden.
    /// </summary>
    private void onRechargeInfo(KBaseEvent<string, KEventArgs> args)
    {
        List<Recharge.ShopItem> info = args.data.Get("items") as List<Recharge.ShopItem>;
        int cnt = info.Count;
        int icnt = itemList.Count;
        RechargeItem item;
        GameObject obj;
        for (int i = 0; i < cnt; i++)
        {
            if (i < icnt)
            {
                item = itemList[i];
                item.gameObject.SetActive(true);
            }
            else
            {
                // New entries are spawned from the shopItem prefab under scrollGrid and named by
                // their index. The prefab must carry a RechargeItem component.
                obj = NGUITools.AddChild(scrollGrid, shopItem);
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                obj.name = i + "";
                item = obj.GetComponent<RechargeItem>();
                itemList.Add(item);
            }
            item.initData(info[i]);
        }
        for (int i = cnt; i < icnt; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        // Asks the grid to lay out its children again after entries were shown, hidden or added.
        grid.repositionNow = true;
        UIPanel panel = transform.GetComponent<UIPanel>();
        // Keeps the scroll panel drawn one layer above this panel.
        scrollPanel.depth = panel.depth + 1;
    }

    private void sendCodeInit()
    {
        // App Store payment sends the partner id with the request; other payment types send the
        // fetch with no body.
        if (TGameSDK.IsAppstorePayType)
        {
            Recharge.HPFetchShopList proto = new Recharge.HPFetchShopList();
            proto.platform = TGameSDK.PartnerId;
            PacketManager.getInstance().sendProto((int)ProtoDef.SubRecharge.CS_HP_SHOP_LIST_FETCH, proto);
        }
        else
        {
            PacketManager.getInstance().sendProto((int)ProtoDef.SubRecharge.CS_HP_SHOP_LIST_FETCH);
        }
    }
    public void onVIPInstructionClick()
    {
        // Opens the VIP details popup, then closes this one.
        GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.VIPContent]);
        UIManager.Instance.PopUI(obj);
        onClose();
    }

    public void onClose()
    {
        UIManager.Instance.HidePop(gameObject);
    }

}
