using UnityEngine;

public class GameUtil
{
	public static void UpdateActive2Object(GameObject go, bool active)
	{
		go.SetActive(active);
	}

	public static string GetIconId(string icon)
	{
		return BagItem.GetIconId(icon);
	}

	/// <summary>
	/// A godly bonus value as shown: show type 2 is a percentage held in hundredths (250 gives
	/// "2.5%"), any other type the plain number.
	/// </summary>
	public static string GetGodlyAttrNum(int value, int showType)
	{
		return showType == 2 ? (value / 100f) + "%" : value.ToString();
	}
}
