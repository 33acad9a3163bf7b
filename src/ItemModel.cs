using System.Collections.Generic;

/// <summary>
/// The bag items; several entries may hold the same item id.
/// </summary>
public class ItemModel : BaseModel
{
    public const string REFRESH_ITEM = "ItemModel.REFRESH_ITEM";
    public const string LEVEL_UP_SUCCESS = "ItemModel.LEVEL_UP_SUCCESS";
    public const string LEVEL_UP_FAIL = "ItemModel.LEVEL_UP_FAIL";

    public List<Item.ItemInfo> itemInfos = new List<Item.ItemInfo>();

    /// <summary>
    /// How many of this item the bag holds, over all its entries.
    /// </summary>
    public int getItemCount(int itemId)
    {
        int count = 0;
        foreach (Item.ItemInfo info in itemInfos)
        {
            if (info.itemId == itemId) count += info.count;
        }
        return count;
    }

    /// <summary>
    /// The first entry of this item, or null.
    /// </summary>
    public Item.ItemInfo getItemInfo(int itemId)
    {
        return itemInfos.Find(info => info.itemId == itemId);
    }
}
