using PureMVC.Interfaces;

/// <summary>
/// The reply to an item use (2002): the bag entries that changed (a count of 0 or less leaves the
/// bag) and, for a gem level up, whether it succeeded and the item it became. The level-up event
/// comes before REFRESH_ITEM, so a screen that shows the new item then reads it from the bag.
/// </summary>
public class ItemOprCommand : BaseCommand
{
	public static string LOADING_NAME = "ItemOprCommand";

	public override void Execute(INotification notification)
	{
		Packet packet = notification.Body as Packet;
		ItemOpr.HPItemUseRet ret = ProtoBuf.Serializer.Deserialize<ItemOpr.HPItemUseRet>(packet.generateStream());
		ItemModel model = modelManager.GetModel<ItemModel>();
		foreach (Item.ItemInfo item in ret.items)
		{
			int index = model.itemInfos.FindIndex(info => info.id == item.id);
			if (index >= 0)
			{
				model.itemInfos.RemoveAt(index);
			}
			if (item.count > 0)
			{
				model.itemInfos.Insert(index >= 0 ? index : model.itemInfos.Count, item);
			}
		}

		if (ret.levelUpSuccessSpecified)
		{
			KEventArgs args = new KEventArgs();
			args.Set("ID", ret.levelUpItemId);
			modelManager.Dispach(ret.levelUpSuccess ? ItemModel.LEVEL_UP_SUCCESS : ItemModel.LEVEL_UP_FAIL, args);
		}
		modelManager.Dispach(ItemModel.REFRESH_ITEM);
		LoadingMCManager.Instance.EndLoading(LOADING_NAME);
	}
}
