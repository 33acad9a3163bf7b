/*
 * Holds the notification names that battle commands and mediators send and listen for. PureMVC
 * matches notifications by exact string, so senders and listeners should both use these constants
 * instead of retyping the values.
 */
using UnityEngine;

public sealed class BattleNotifications
{
	public const string UPDATE_CHALLENGE_BOSS_TIMES	= "UpdateChallengeBossTimes";
	public const string SHOW_BATTLE_CONTENT			= "SHOW_BATTLE_CONTENT";
	public const string HIDE_BATTLE_CONTENT			= "HIDE_BATTLE_CONTENT";
	public const string SHOW_CHAT_VIEW				= "ShowChatView";
	public const string HIDE_CHAT_VIEW				= "HideChatView";
	public const string CHALLENGE_BOSS				= "ChallengeBoss";
	public const string UPDATE_MAP_LIST				= "UpdateMapList";
	public const string START_BATTLE				= "StartBattle";
	public const string SHOW_MAP					= "ShowMap";
	public const string HIDE_MAP					= "HideMap";
	public const string SHOW_ELIETE_VIEW			= "ShowEliteViw";		//显示精英战斗界面
	public const string HIDE_ELIETE_VIEW			= "HideEliteView";		//隐藏精英战斗界面
	public const string UPDATE_ELITE_FIGHT_TIMES	= "UpdateEliteFightTimes";	//更新剩余精英副本战斗次数
}
