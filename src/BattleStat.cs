/*
 * Stat panel for the battle screen. SetBattleStatData formats server statistics and the main
 * role's level and exp into three labels, and clicking the panel sends HideBattleStat.
 */
using UnityEngine;
using QuickUnity;

public class BattleStat : AbstractBattleGameObject {
	
	UIButton panelButton;
	
	UILabel labelA;
	UILabel labelB;
	UILabel labelC;
	
    public BattleStat(Transform trans) : base(trans)
	{
		panelButton = trans.GetComponent<UIButton>();
		
		labelA = trans.FindChild("Labels/Label A").GetComponent<UILabel>();
		labelB = trans.FindChild("Labels/Label B").GetComponent<UILabel>();
		labelC = trans.FindChild("Labels/Label C").GetComponent<UILabel>();
		
		// The click handler is attached to viewGameObject from the base class rather than to
		// panelButton.
		UIEventListener.Get(viewGameObject).onClick = OnPanelButtonClick;
	}
	
	public void SetBattleStatData(Battle.HPMapStatisticsSync data, Player.RoleInfo roleInfo)
	{	
		string text = "战斗次数：" + data.fightTimes + "/小时\n";
		text += "战斗胜率：" + data.winRate + "%\n";
		
		// A zero ratio means no multiplier is shown; any other value is appended after the rate as
		// "x ratio".
		if( data.expRatio != 0)
		{
			text += "经验获得：[00ff00]" + data.expRate + "/小时 x " + data.expRatio + "[-]";
		}
		else 
		{
			text += "经验获得：[00ff00]" + data.expRate + "/小时[-]";
		}
		
		labelA.text = text;
		
		// The average duration is in seconds, like the battle times DateUtil formats.
		text = "平均战斗时长：" + data.averageTime + "秒\n";
		
		if ( data.equipRatio != 0 )
		{
			text += "　　装备掉率：" + data.equipRate + "% x " + data.equipRatio + "\n";	
		}
		else
		{
			text += "　　装备掉率：" + data.equipRate + "%\n";	
		}
		
		if ( data.coinRatio != 0 )
		{
			text += "　　银两获得：[00ff00]" + data.coinRate + "/小时 x " + data.coinRatio + "[-]";
		}
		else
		{
			text += "　　银两获得：[00ff00]" + data.coinRate + "/小时[-]";
		}
		
		labelB.text = text;
		
		// At level 90 and above, or with no experience rate, no level-up estimate is shown.
		if ( roleInfo.level >= 90 || data.expRate == 0 )
		{
			labelC.text = string.Empty;	
		}
		else
		{
			roleLevelExpData roleLevelExpData = DataManager.Instance.GetData<roleLevelExpData>( roleInfo.level );
			int value = roleLevelExpData.exp - roleInfo.exp;
		
			// A zero expRatio counts as 1. For example, with 1500 exp still needed and expRate
			// 1000, expRatio 0 gives 1.5 hours, shown as 1 hour 30 minutes, while expRatio 2 gives
			// 0.75, shown as 0 hours 45 minutes.
			float hour = (float)value / (float)(data.expRate * ( ( data.expRatio == 0 ) ? 1 : data.expRatio ));
			
			int realhour = (int)hour;
			float hourFraction = hour - realhour;
		
			// Minutes are truncated, not rounded.
			int minutes = (int)(hourFraction * 60);
		
			labelC.text = "[ff00ff]人物升级至LV" + (roleInfo.level + 1).ToString() + "还需要" + value + "经验，约需要" + realhour + "小时" + minutes + "分[-]";
		}
	}
	
	void OnPanelButtonClick( GameObject go )
	{
		SendNotification("HideBattleStat");
	}
}
