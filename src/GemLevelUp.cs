/*
 * Popup that shows a gem's experience toward its next level and the coins and items the level-up
 * costs, with a button that spends one use of the gem. show stores the item, draws it through
 * refresh, and subscribes to item-model events so the panel redraws after refreshes and level-up
 * results; hide unsubscribes. A successful level-up swaps in a new item record for the ID the
 * server returns.
 */
using UnityEngine;

public class GemLevelUp : BaseUIContent
{
	private BagItem bagItem;
	private UILabel costLabel;
	private UILabel expLevelInfo;
	private Item.ItemInfo itemInfo;
	private UISlider expSlider;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	
	}
	
	void Awake()
	{
		// BagItem is added as a component at runtime, and its count label is hidden.
		bagItem = transform.Find("content/BagItem").gameObject.AddComponent<BagItem>();
		costLabel = transform.Find("cost/costInfo").GetComponent<UILabel>();
		expLevelInfo = transform.Find("cost/expLevelInfo").GetComponent<UILabel>();
		expSlider = transform.Find("cost/Silder").GetComponent<UISlider>();
		bagItem.hideCountLabel();
	}
	
	public override void hide ()
	{
		base.hide ();
		ModelManager.Instance.RemoveModelListener(ItemModel.REFRESH_ITEM , onRefreshItem );
		ModelManager.Instance.RemoveModelListener(ItemModel.LEVEL_UP_SUCCESS , onLevelUpSuc );
		ModelManager.Instance.RemoveModelListener(ItemModel.LEVEL_UP_FAIL , OnOprResponse );
	}
	
	public override void show (Params param)
	{
		itemInfo = param.Get("itemInfo") as Item.ItemInfo;
		itemData baseData = DataManager.Instance.GetData<itemData>(itemInfo.itemId);
		refresh();
		// Items with no level-up item are shown but return before any listener is added, so hide
		// then removes listeners that were never added.
		if(baseData.levelUpItem<=0)
		{
			return;
		}
		ModelManager.Instance.AddModelListenner(ItemModel.REFRESH_ITEM , onRefreshItem );
		ModelManager.Instance.AddModelListenner(ItemModel.LEVEL_UP_SUCCESS , onLevelUpSuc );
		ModelManager.Instance.AddModelListenner(ItemModel.LEVEL_UP_FAIL , OnOprResponse );
	}
	
	void OnOprResponse (KBaseEvent<string,KEventArgs> args){
		NoticeManager.Instance.pushNotice(DataManager.Instance.parseLanSymbol("@UpgradeGemFail"));
	}
	
	private void refresh()
	{
		itemData baseData = DataManager.Instance.GetData<itemData>(itemInfo.itemId);
		PlayerBasicInfoModel playerInfo = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
		ItemModel itemModel = ModelManager.Instance.GetModel<ItemModel>();
		bagItem.InitItem(itemInfo);
		
		// Shows current experience over the level maximum, for example "30/120".
		expLevelInfo.text = itemInfo.exp+"/"+ baseData.getLevelUpCostExpMax();
		
		itemData costItemData = DataManager.Instance.GetData<itemData>(baseData.getLevelUpItemId());
		// With no configured cost item, only the coin line appears. Otherwise a second line gives
		// the item's name, the required count and how many the player owns.
		if(costItemData==null)
		{
			costLabel.text = "银两"+baseData.getLevelUpCostCoins()+
			"(当前拥有："+playerInfo.getCoin()+")\n";
			
		}else
		{
			costLabel.text = "银两"+baseData.getLevelUpCostCoins()+
			"(当前拥有："+playerInfo.getCoin()+")\n"+
			
			costItemData.name+" "+baseData.getLevelUpItemCount()+"个(当前拥有"+itemModel.getItemCount(costItemData.id)+")";
		}
		
		// Both operands are cast to float so the fraction is not cut to zero by integer division:
		// 30/120 gives 0.25 instead of 0.
		expSlider.value = (float)itemInfo.exp/(float)baseData.getLevelUpCostExpMax();
		
	}
	
	private void onRefreshItem(KBaseEvent<string,KEventArgs> args)
	{
		if(itemInfo==null)
		{
			return;
		}
		// Reloads the record from the item model by itemId. If the lookup returns null, the panel
		// keeps its last drawing, and later refresh events return early because itemInfo is now
		// null.
		itemInfo = ModelManager.Instance.GetModel<ItemModel>().getItemInfo(itemInfo.itemId);
		if(itemInfo!=null)
		refresh();
	}
	
	private void onLevelUpFail(KBaseEvent<string,KEventArgs> args)
	{
		refresh();
	}
	
	private void onLevelUpSuc(KBaseEvent<string,KEventArgs> args)
	{
		NoticeManager.Instance.pushNotice(DataManager.Instance.parseLanSymbol("@UpgradeGemSuccess"));
		int itemId = (int)args.data.Get("ID");
		// The new record is built locally from the returned ID with a count of 1 instead of being
		// read from the item model.
		itemInfo = new Item.ItemInfo();
		itemInfo.id = 99999;
		itemInfo.itemId = itemId;
		itemInfo.count = 1;
		refresh();
	}
	
	
	public void onLevelUpClick()
	{
		ItemOpr.HPItemUse proto = new ItemOpr.HPItemUse();
		proto.itemId = itemInfo.itemId;
		proto.itemCount = 1;
		PacketManager.getInstance().sendProto((int)Command.ItemUse,proto);
		// Starts the loading indicator under the key ItemOprCommand, the same key ToolUse uses for
		// its item-use requests.
		LoadingMCManager.Instance.StartLoading("ItemOprCommand");
	}
}
