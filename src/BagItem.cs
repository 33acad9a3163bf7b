using UnityEngine;

/// <summary>
/// One bag cell: the item's icon and count.
/// </summary>
public class BagItem : MonoBehaviour
{
	UISprite icon;
	UILabel countLabel;
	
	void Awake()
	{
		icon = transform.Find("Icon").GetComponent<UISprite>();
		countLabel = transform.Find("Count Label").GetComponent<UILabel>();
	}
	
	/// <summary>
	/// The sprite name of an icon path: "Icons/item_1001.png" gives "item_1001".
	/// </summary>
	public static string GetIconId(string icon)
	{
		return System.IO.Path.GetFileNameWithoutExtension(icon);
	}
	
	public void InitItem(Item.ItemInfo itemInfo)
	{
		itemData data = DataManager.Instance.GetData<itemData>(itemInfo.itemId);
		icon.spriteName = GetIconId(data.icon);
		countLabel.text = itemInfo.count.ToString();
	}
	
	public void hideCountLabel()
	{
		countLabel.gameObject.SetActive(false);
	}
}
