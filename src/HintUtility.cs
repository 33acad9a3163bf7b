using UnityEngine;

/// <summary>
/// First-click hints: a badge shown until its button is first clicked, remembered in PlayerPrefs.
/// </summary>
public class HintUtility
{
	public static void InitializeHint(GameObject hint, string key)
	{
		hint.SetActive(PlayerPrefs.GetInt(key, 0) == 0);
	}

	/// <summary>
	/// On the first click only: hides the badge, remembers it, and with showIntro shows the intro tip.
	/// </summary>
	public static void HideHint(GameObject hint, string key, bool showIntro, string title, string text)
	{
		if (PlayerPrefs.GetInt(key, 0) != 0)
		{
			return;
		}
		PlayerPrefs.SetInt(key, 1);
		hint.SetActive(false);
		if (showIntro)
		{
			Params param = new Params();
			param.Set("title", title);
			param.Set("text", text);
			ApplicationFacade.GetInstance().SendNotification("ShowTipPanel", param);
		}
	}
}
