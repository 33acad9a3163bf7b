/*
 * PureMVC mediator for BattleView. It subscribes to named notifications and turns each one into
 * calls on the view's sub-components. It also exposes public methods that other code calls
 * directly to drive the battle log, HUD and stat panel. The models and the view are read through
 * properties on every access rather than cached. The map and elite screens swap places with the
 * battle content, and the win, lose and start banners are hidden again one second after they
 * appear.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using System.Collections.Generic;
using System.Collections;
using Battle;
using UnityEngine;
using QuickUnity.Utilitys;

public class BattleViewMediator : BaseMediator
{
    /// <summary>
    /// The new modifier hides the base NAME, so registration uses this mediator's own name.
    /// </summary>
    public new const string NAME = "BattleViewMediator";
	
	private BattleModel battleModel 
	{ 
		// Looked up from ModelManager each time it is read.
		get {  return ModelManager.Instance.GetModel<BattleModel>(); } 
	}
	
	private RoleModel roleModel
	{
		get { return ModelManager.Instance.GetModel<RoleModel>(); }	
	}
	
	private BattleView battleView
	{
		get { return m_viewComponent as BattleView; }	
	}
	
	public BattleViewMediator( object view ) : base( NAME, view )
	{
		
	}
	
	/// <summary>
	/// This method lists this mediators notification interest
	/// </summary>
	/// <returns>
	/// The notification interests.
	/// </returns>
	public override IList<string> ListNotificationInterests ()
	{
		// Every name here needs a matching case in HandleNotification, and each string must
		// exactly equal the one the sender uses.
		IList<string> _interests = new List<string>();
		
		_interests.Add("ShowChatView");
		_interests.Add("HideChatView");		
		
		_interests.Add("ChallengeBoss");
		_interests.Add("StartBattle");
		_interests.Add("ShowMap");
		_interests.Add("HideMap");
		
		_interests.Add("ShowEliteViw");
		_interests.Add("HideEliteView");
		
		_interests.Add("SHOW_BATTLE_CONTENT");
		_interests.Add("HIDE_BATTLE_CONTENT");
		
		return _interests;
	}
	
	 /// <summary>
    /// Parses the <c>INotification</c> sent to this mediator from the model
    /// </summary>
    /// <param name="notification">
    /// A <c>INotification</c>
    /// </param>
	/// <remarks>
	///	Try not to test for the <c>INotification.Name</c> in this methods. 
	/// Instead, try to keep a clear interface and call private/public methods from 
	/// here to do the work involved. Do as little work as possible inside the 
	/// scope of this methods.
	/// This methods is typically where you will find yourself making calls to 
	/// your associated viewcomponet.
	/// </remarks>
	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) 
		{
		case "ShowChatView":
			ShowChatView();
			break;
		case "HideChatView":
			HideChatView();
			break;
		case "ChallengeBoss":
			// Bodies are cast with as, so a body of another type arrives as null instead of
			// throwing here.
			ChallengeBoss(notification.Body as string);
			break;
		case "StartBattle":
			StartBattle(notification.Body as BattleInfo);
			break;
		case "ShowMap":
			ShowMap();
			break;
		case "HideMap":
			HideMap();
			break;
		case "ShowEliteViw":
			ShowEliteView();
			break;
		case "HideEliteView":
			HideEliteView();
			break;
		case "SHOW_BATTLE_CONTENT":
			ShowBattleContent();
			break;
		case "HIDE_BATTLE_CONTENT":
			HideBattleContent();
			break;
		}
	}
	
	void StartBattle(BattleInfo info)
	{
		battleView.GetBattleHUD().ChangeBattleVSIcon(info);	
	}
	
	private void ChallengeBoss(string bossName = "")
	{
		// Fight-log template 59 is filled with the boss name and shown as a tip on the battle
		// content.
		string text = BattleActionParser.GetInstance().GetFightLogConfigText(59, new string[]{bossName});
		battleView.GetBattleContent().ShowTip(text);	
	}
	
	private void ShowChatView()
	{
		// The chat view and the map name share the screen: showing chat hides the map name, and
		// hiding chat shows it again.
		battleView.GetBattleContent().HideMapName();
		battleView.GetChatView().Show();
	}
	
	private void HideChatView()
	{
		battleView.GetBattleContent().ShowMapName();	
		battleView.GetChatView().Hide();
	}
	
	private void ShowMap()
	{
		battleView.GetMapView().Show();
		// The map and elite views replace the battle content while open, and closing either one
		// shows the content again.
		HideBattleContent();
	}
	
	private void HideMap()
	{
		ShowBattleContent();
		battleView.GetMapView().Hide();
	}
	
	private void ShowEliteView()
	{
		battleView.GetEliteView().show();
		HideBattleContent();
	}
	
	private void HideEliteView()
	{
		ShowBattleContent();
		battleView.GetEliteView().hide();
	}
	
	private void ShowBattleContent()
	{
		battleView.GetBattleContent().Show();
	}
	
	private void HideBattleContent()
	{
		battleView.GetBattleContent().Hide();
	}
	
	public void ShowMapName(string mapName)
	{
		battleView.GetBattleContent().SetMapName(mapName);
	}
	
	public void AddBattleText( string text )
	{
		// Whitespace is trimmed and an empty result is dropped, so blank input adds nothing.
		// AddBattleBlankLine therefore goes straight to the content with a single space.
		text = text.Trim();
		if( text.Length == 0 )
		{
			return;	
		}
		battleView.GetBattleContent().AddText( text );
	}
	
	public void AddBattleBlankLine()
	{
		battleView.GetBattleContent().AddText( " " );	
	}
	
	public void RemoveLastText()
	{
		battleView.GetBattleContent().RemoveLastText();	
	}
	
	public void ReplaceLast( string text )
	{
		battleView.GetBattleContent().ReplaceLast( text );
	}
	
	public void SetCountDown(int countdown)
	{
		battleView.GetBattleHUD().SetCountDown(countdown);
	}
	
	/// <summary>
	/// Clears the HUD and also hides any tip shown on the battle content.
	/// </summary>
	public void ResetCharacters()
	{
		battleView.GetBattleHUD().ResetCharacters();
		battleView.GetBattleContent().HideTip();
	}
	
	public void ShowCharacters(List<BattleInfo.Character> characters)
	{
		string text = string.Empty;
		for( int index = 0; index < characters.Count; index ++)
		{
			battleView.GetBattleHUD().ShowCharacter(characters[index]);	
			
			// Only odd positions, the three enemy slots in BattleHUD's mapping, get a line in the
			// battle log, built from template 21 with level, name and hp. Every character still
			// gets its HUD slot.
			if( MathUtility.IsOdd( characters[index].pos ) )
			{
				text += freeTypeFonrParser.GetFreeTypeText( 21, 
					new string[]{ characters[index].level.ToString(), characters[index].name, characters[index].hp.ToString() }) + "\n";
			}
		}
		
		// The trailing newline is trimmed by AddBattleText, and if no character had an odd pos
		// only the blank line is added.
		AddBattleText( text );
		AddBattleBlankLine();
	}
	
	public void ShowActionEffect(BattleInfo.Action action)
	{
		battleView.GetBattleHUD().ShowActionEffect(action);	
	}
	
	public void ShowWin()
	{
		battleView.GetBattleHUD().ShowWin();
		// Invoke calls BattleView.HideWin by name after one second; the lose and start banners use
		// the same pattern.
		battleView.Invoke("HideWin", 1);
	}
	
	public void ShowLose()
	{
		battleView.GetBattleHUD().ShowLose();
		battleView.Invoke("HideLose", 1);
	}
	
	public void ShowSearchingAni()
	{
		battleView.GetBattleHUD().ShowSearchingAni();
	}
	
	public void HideSearchingAni()
	{
		battleView.GetBattleHUD().HideSearchingAni();
	}
	
	public void ShowBattleStartText()
	{
		battleView.GetBattleHUD().ShowBattelStartText();
		battleView.Invoke("HideBattleStartText", 1);
	}
	
	public void ShowBattleStat()
	{
		battleView.ShowBattleStat();
	}
	
	public void HideBattleStat()
	{
		battleView.HideBattleStat();
	}
	
	public void SetBattleStatData(Battle.HPMapStatisticsSync data)
	{	
		// roleModel.mainRole supplies the level and exp used for the level-up estimate.
		battleView.GetBattleStat().SetBattleStatData(data, roleModel.mainRole);
		KEventArgs args =new KEventArgs();
		// A win rate of 95 or more shows the tip button and broadcasts BattleHintShow with active
		// true; below that the button is hidden and active is false. For example, 95 shows it and
		// 94 hides it.
		if (data.winRate >= 95)
		{
			args.data["active"] = true;
			ShowTipButton();
		}
		else
		{
			args.data["active"] = false;
			HideTipButton();
		}
		ModelManager.Instance.kDispatcher.Dispach(MainContain.BattleHintShow, args);
	}
	
	public void ShowTipButton()
	{
		battleView.GetBattleContent().ShowTipButton();	
	}
	
	public void HideTipButton()
	{
		battleView.GetBattleContent().HideTipButton();	
	}
}
