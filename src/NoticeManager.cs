using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Short messages shown to the player, in the order pushed.
/// </summary>
public class NoticeManager
{
	public static readonly NoticeManager Instance = new NoticeManager();

	public List<string> notices = new List<string>();

	public void pushNotice(string text)
	{
		notices.Add(text);
		Debug.Log("Notice: " + text);
	}

	public void PushNoticeList(List<string> texts)
	{
		foreach (string text in texts)
		{
			pushNotice(text);
		}
	}
}
