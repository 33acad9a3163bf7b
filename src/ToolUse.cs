/*
 * Popup for using one bag item; its two buttons change label, position and action according to the
 * item's configured type. show fills in the description, icon and title and lays out the buttons.
 * The commit and cancel handlers then switch on the same type to send an ItemUse request with a
 * count, send an expedition armory donation, or open another popup in place of this one. Types not
 * listed in show hide both buttons, so their clicks never reach the handlers.
 */
using UnityEngine;

public class ToolUse : BaseUIContent 
{
	private UIButton commitBtn,cancelBtn;
	private UILabel desc;
	private Item.ItemInfo itemInfo;
	private BagItem bagItem;
	private UILabel title;
	/// <summary>
	/// Points at the most recently awakened ToolUse.
	/// </summary>
	public static ToolUse Instance;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	void Awake()
	{
		Instance = this;
		commitBtn = transform.Find("bt_submit").GetComponent<UIButton>();
		cancelBtn = transform.Find("bt_cancel").GetComponent<UIButton>();
		desc = transform.Find("contents/Label").GetComponent<UILabel>();
		bagItem = transform.Find("BagItem").gameObject.AddComponent<BagItem>();
		title = transform.Find("title_bg/Label").GetComponent<UILabel>();
		// Both handlers read itemInfo, so show must have run before either button is clicked.
		UIEventListener.Get(commitBtn.gameObject).onClick = delegate(GameObject go)
		{
			dealWithCommitBtnClick(go.name);
		};
		
		UIEventListener.Get(cancelBtn.gameObject).onClick = delegate(GameObject go)
		{
			dealWithCancelBtnClick(go.name);
		};
		
	}
	
	/// <summary>
	/// The cancel button is the second action: type 8 opens ten, type 12 opens the whole stack
	/// (itemInfo.count), and type 10 opens the exchange popup.
	/// </summary>
	void dealWithCancelBtnClick(string btnName)
	{
		itemData itemBaseData = DataManager.Instance.GetData<itemData>(itemInfo.itemId);
		switch(itemBaseData.type)
		{
			case 8:
				sendProto(itemInfo.itemId,10);
				hide();
				break;
			case 12://全部打开
				sendProto(itemInfo.itemId,itemInfo.count);
				hide();
				break;
			case 10:
				Params param = new Params();
				// The exchange and recycle popups get the item ID as an int under "itemInfo",
				// while the gem popup gets the full ItemInfo under the same key.
				param.Set("itemInfo",itemInfo.itemId);
				GameObject pop = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ExchangeWordView], false);
				UIManager.Instance.PopUI(pop, param);
				// Branches that open a follow-up popup close this one with ClosePop, while request
				// branches close it with hide.
				ClosePop();
				break;
		}
	}
	/// <summary>
	/// Every item-use request goes through here: it sends ItemUse with the given count and starts
	/// the ItemOprCommand loading indicator.
	/// </summary>
	void sendProto(int itemId,int count)
	{
		ItemOpr.HPItemUse proto = new ItemOpr.HPItemUse();
		proto.itemId = itemId;
		proto.itemCount = count;
		PacketManager.getInstance().sendProto((int)Command.ItemUse,proto);
		LoadingMCManager.Instance.StartLoading("ItemOprCommand");
	}
		
	
	/// <summary>
	/// Type 1 sends a count of 10, and types 7, 8 and 12 send 1. Types 2, 14 and 10 open the gem
	/// level-up, synthesis and recycle popups. Type 25 sends an expedition armory donation.
	/// </summary>
	void dealWithCommitBtnClick(string btnName)
	{
		itemData itemBaseData = DataManager.Instance.GetData<itemData>(itemInfo.itemId);
		switch(itemBaseData.type)
		{
			case 1:
				sendProto(itemInfo.itemId,10);
				hide();
				break;
			case 7:
				sendProto(itemInfo.itemId,1);
				hide();
				break;
			case 8:
				sendProto(itemInfo.itemId,1);
				hide();
				break;
			case 2:
				Params param = new Params();
				param.Set("itemInfo",itemInfo);
				GameObject pop = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.GemLevelUp], false);
				UIManager.Instance.PopUI(pop, param);
				ClosePop();
				break;
			case 14:///合成
				Params param2 = new Params();
				param2.Set("ID",itemInfo.itemId);
				GameObject pop2 = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.BookSynthesisView], false);
				UIManager.Instance.PopUI(pop2, param2);
				ClosePop();
				break;
			case 10:
				Params param3 = new Params();
				param3.Set("itemInfo",itemInfo.itemId);
				GameObject pop3 = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.RecycleToolView], false);
				UIManager.Instance.PopUI(pop3, param3);
				ClosePop();
				break;
			case 25:
				Activity.HPExpeditionArmoryItemUse proto = new Activity.HPExpeditionArmoryItemUse();
				// The request id is the item ID minus 10016, so item 10020 gives id 4.
				proto.id = itemInfo.itemId-10016;
				proto.count = 1;
				// Unlike the ItemUse branches, this branch starts no loading indicator.
				PacketManager.getInstance().sendProto((int)Command.ExpeditionArmoryItemUse,proto);
				ClosePop();
				break;
			case 12://单个打开
				sendProto(itemInfo.itemId,1);
				hide();
				break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	public override void show (Params param)
	{
		base.show (param);
		// The Params must carry an Item.ItemInfo under itemInfo; the config lookup on the next
		// line uses its itemId.
		itemInfo = param.Get("itemInfo") as Item.ItemInfo;
		itemData itemBaseData = DataManager.Instance.GetData<itemData>(itemInfo.itemId);
		desc.text = itemBaseData.desc;
		bagItem.InitItem(itemInfo);
		// Single-button layouts put the commit button at x 0, and two-button layouts put commit at
		// x -180 and cancel at x 180.
		if(itemBaseData.type == 1 || itemBaseData.type == 14)
		{
			cancelBtn.gameObject.SetActive(false);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "合成";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(0,-55,0);
		}else if(itemBaseData.type == 7)
		{
			cancelBtn.gameObject.SetActive(false);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "领取";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(0,55,0);
		}
		else if(itemBaseData.type == 8)///可以打开
		{
			cancelBtn.gameObject.SetActive(true);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "打开一个";
			cancelBtn.GetComponentInChildren<UILabel>().text = "打开十个";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(-180,-65,0);
			cancelBtn.gameObject.transform.localPosition = new Vector3(180,-65,0);
		}else if(itemBaseData.type == 2)///宝石升级
		{
			cancelBtn.gameObject.SetActive(false);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "宝石升级";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(0,55,0);
		}else if(itemBaseData.type == 10)///可以回收和兑换
		{
			cancelBtn.gameObject.SetActive(true);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "回收";
			cancelBtn.GetComponentInChildren<UILabel>().text = "兑换";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(-180,-65,0);
			cancelBtn.gameObject.transform.localPosition = new Vector3(180,-65,0);
		}else if(itemBaseData.type == 25)
		{
			cancelBtn.gameObject.SetActive(false);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "捐献";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(0,-55,0);
		}else if(itemBaseData.type == 12)
		{
			cancelBtn.gameObject.SetActive(true);
			commitBtn.gameObject.SetActive(true);
			commitBtn.GetComponentInChildren<UILabel>().text = "打开一个";
			cancelBtn.GetComponentInChildren<UILabel>().text = "打开全部";
			title.text = itemBaseData.name;
			commitBtn.gameObject.transform.localPosition = new Vector3(-180,-65,0);
			cancelBtn.gameObject.transform.localPosition = new Vector3(180,-65,0);
		}else
		{
			commitBtn.gameObject.SetActive(false);
			cancelBtn.gameObject.SetActive(false);
		}
		
	}
	
}
