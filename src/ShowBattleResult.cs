/*
 * Creates the battle result panel under the first NGUI root and fills in an optional title and
 * text from the notification's Params.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 显示战斗结果面板
/// </summary>
public class ShowBattleResult : BaseBattleCommand 
{
	public const string NAME = "ShowBattleResult";
	private const string PANEL_PATH = "UI/Battle/Battle Result Panel";
	public ShowBattleResult() : base()
	{
	}
	
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
        GameObject go = assetManager.GetGameObject(PANEL_PATH, true);
		
		UIRoot rootPanel = UIRoot.list[0];
		go.transform.parent = rootPanel.transform;
		
		
		// Setting the parent keeps the world scale, so the local scale is reset to one to match
		// the root.
		go.transform.localScale = Vector3.one;
		
		BattleResultPanel battleResult = go.GetComponent<BattleResultPanel>();
		
		// With no body, the panel still appears with its own defaults. Title and text are each
		// applied only when present as strings.
		if (notification.Body != null)
		{
			Params param = notification.Body as Params;
			string title = param.Get("title") as string;
			string text = param.Get("text") as string;
				
			if (title != null)
			{
				battleResult.SetTitle(title);
			}

			if (text != null)
			{
				battleResult.AddText(text);
			}
		}
	}
}
