/*
 * Mediator that hands the Params of each "ChangeScene" notification to MainContain.ChangeScene.
 */
using System.Collections.Generic;

public class MainContainMediator : BaseMediator
{
	public new const string NAME = "MainContainMediator";
	
	/// <summary>
	/// This is the view given to the constructor; it is null when that view is not a MainContain.
	/// </summary>
	private MainContain mainContain
	{
		get { return m_viewComponent as MainContain; }
	}
	
	public MainContainMediator(object view) : base(NAME, view)
	{
		
	}
	
	public override IList<string> ListNotificationInterests()
	{
		IList<string> _interests = new List<string>();
		
		_interests.Add("ChangeScene");
		
		return _interests;
	}
	
	/// <summary>
	/// "ChangeScene" carries Params with "ID" and an optional "ShowChatView".
	/// </summary>
	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		case "ChangeScene":
			mainContain.ChangeScene(notification.Body as Params);
			break;
		}
	}
}
