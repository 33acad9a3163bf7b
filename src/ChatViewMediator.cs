/*
 * Relays NewMessagesPush notifications to ChatView. The body is expected to be a List<HPChatMsg>,
 * which ChatView filters by its current channel.
 */
using System.Collections.Generic;
using Chat;
using PureMVC.Interfaces;

public class ChatViewMediator : BaseMediator {
    
    public new const string NAME = "ChatViewMediator";
    
    private ChatView chatView
    {
        get { return  m_viewComponent as ChatView; }
    }
    
    public ChatViewMediator(object view) : base( NAME, view )
    {
        
    }
    
    public override IList<string> ListNotificationInterests()
	{
		IList<string> _interests = new List<string>();
		
		_interests.Add("NewMessagesPush");
		
		return _interests;
	}
	
	public override void HandleNotification (INotification notification)
	{
		switch(notification.Name)
		{
			case "NewMessagesPush":
				// The as cast yields null for any other body type.
				NewMessagesPush( notification.Body as List<HPChatMsg> );
				break;
		}
	}
	
	void NewMessagesPush( List<HPChatMsg> messages )
	{
		chatView.AddNewMessages( messages );
	}
}
