/*
 * Opens the sweep result panel and writes the experience and coins from the boss sweep reply
 * passed as the body. The panel is created even when the body is null, but text is added only when
 * a body is present.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 处理Boss的扫荡结果
/// </summary>
public class ShowSweepBossResult : BaseBattleCommand
{
	public const string NAME = "ShowSweepBossResult";
	private const string PANEL_PATH = "UI/Battle/Sweep Boss Result Panel";
	private const int battleactionconfig_45 = 45;
	private const int battleactionconfig_46 = 46;
	
	
	public ShowSweepBossResult() : base()
	{
	}
	
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Battle.HPBossWipeRet proto = notification.Body as Battle.HPBossWipeRet;

        GameObject go = assetManager.GetGameObject(PANEL_PATH, true);

		UIRoot rootPanel = UIRoot.list[0];
		
		go.transform.parent = rootPanel.transform;
		// Setting the parent keeps the world scale, so the local scale is reset to one.
		go.transform.localScale = Vector3.one;
		
		BattleResultPanel battleResult = go.GetComponent<BattleResultPanel>();
		
		if (notification.Body != null)
		{
			string text = string.Empty;
			// protobuf-net's Specified flags show whether the level fields were sent. With both
			// present, template 46 also shows the level change; otherwise template 45 carries only
			// experience and coins.
			if (proto.fromLevelSpecified && proto.upToLevelSpecified)
			{
				text = battleActionParser.GetFightLogConfigText(battleactionconfig_46,new string[]{
					proto.award.exp.ToString(),
					proto.fromLevel.ToString(),
					proto.upToLevel.ToString(),
					proto.award.coin.ToString()});
			}else
			{
				text = battleActionParser.GetFightLogConfigText(battleactionconfig_45,new string[]{
					proto.award.exp.ToString(),
					proto.award.coin.ToString()});
			}

			battleResult.AddText(text);
		}
	}
}
