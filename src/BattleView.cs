/*
 * Root battle screen component. Start builds the HUD, content, map, stat and chat sub-views from
 * named children, takes the EliteView component, registers BattleViewMediator and then hides
 * everything except the HUD and content. The mediator reaches the sub-views through the getters
 * here and schedules delayed hides by method name. show and hide hook timed callbacks into the
 * guide flow through CoolTimeManager.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using QuickUnity.Utilitys;


public class BattleView : BaseUIContent
{
	BattleHUD battleHUD;
	BattleContent battleContent;
	MapView mapView;
	ChatView chatView;
	BattleStat battleStat;
	EliteView eliteView;
	
	int battleCountdown; 
	
	public BattleView()
	{
		
	}

    private void Start()
    {
		if(InitCommand.debug)
		{
		    // In debug mode the Startup notification is sent before the sub-views and the mediator
		    // are created.
		    ApplicationFacade.GetInstance().SendNotification("Startup");
		}
		
		var trans = transform;
		
		battleHUD = new BattleHUD(trans.FindChild("HUD"));
		battleContent = new BattleContent(trans.FindChild("Content"));
		mapView = new MapView(trans.FindChild("Map"));
		
		battleStat = new BattleStat(trans.FindChild("Battle Stat"));
		chatView = new ChatView(trans.FindChild("Chat"));
		eliteView = trans.FindChild("Elite").GetComponent<EliteView>();
		
		// Initialize MVC
        m_mediator = new BattleViewMediator(this);
        // The mediator is created only after every sub-view exists, because its handlers go
        // straight to them through the getters.
        RegisterMediator(m_mediator, true);
		
		Initialize();
    }
	
	void Initialize()
	{
		mapView.Hide();
		chatView.Hide();
		eliteView.hide();
		
		HideBattleStat();
		
		battleContent.HideTipButton();
	} 
		
	
	public override void Destroy ()
	{
		
	}
	
	public BattleContent GetBattleContent()
	{
		return battleContent;
	}
	
	public BattleHUD GetBattleHUD()
	{
		return battleHUD;
	}
	
	public MapView GetMapView()
	{
		return mapView;
	}
	
	public EliteView GetEliteView()
	{
		return eliteView;
	}
	
	public override void hide()
	{
		// The guide reset runs 0.5 seconds later, once the cool-time callback reports isOver.
		CoolTimeManager.Instance.addsCoolTime(0.5f, ExcuteStep3Callback);
	}
	private void ExcuteStep3Callback(bool isOver, float leftTime)
	{
		if (isOver)
		{
			ResetStep3();
		}
	}
	private void ResetStep3()
	{
		int step = GuideManager.Instance.HasStep(3);
		
		// The end event for guide step 3 is dispatched only when HasStep(3) returns less than 2.
		if(step < 2)
		{			
			KEventArgs args = new PureMVC.Interfaces.KEventArgs();
			args.Set("ID",3);
			MessegeCenter.instance.Dispach("GuideManager.STEP_END", args);
		}
		
	}
	public override void show ()
	{
		if(battleContent != null)
		{
			// The null check covers show being called before Start has built battleContent.
			CoolTimeManager.Instance.addsCoolTime(1.0f, battleContent.ExcuteStep3CallBack);
		}
		SendNotification("HideChatView");
	}
	
	/// <summary>
	/// HideWin, HideLose and HideBattleStartText are called by name through Invoke from
	/// BattleViewMediator, so renaming them stops the one-second hides without any compile error.
	/// </summary>
	public void HideWin()
	{
		battleHUD.HideWin();
	}
	
	public void HideLose()
	{
		battleHUD.HideLose();	
	}
	
	public void HideBattleStartText()
	{
		battleHUD.HideBattleStartText();	
	}
	
	public void ShowBattleStat()
	{
		battleStat.Show();
	}
	
	public void HideBattleStat()
	{
		battleStat.Hide();	
	}
	
	public BattleStat GetBattleStat()
	{
		return battleStat;	
	}
	
	public ChatView GetChatView()
	{
		return chatView;	
	}
}
