/*
 * Battle screen chat panel. It wires the ChatViewer buttons, registers a ChatViewMediator that
 * forwards pushed messages, and shows one channel at a time. chatType holds the channel, 0 for
 * world and 1 for alliance. Switching channel clears the list and refills it from the matching
 * ChatModel list, and pushed messages are added only when their type matches. The constructor ends
 * by opening the world channel.
 */
using System.Collections.Generic;
using Chat;
using UnityEngine;

public class ChatView : AbstractBattleGameObject {
	
	/// <summary>
	/// The channel currently shown, which is also sent with each outgoing message.
	/// </summary>
	int chatType;
	
	/// <summary>
	/// Gets the mediator so the ViewComponenet can communicate to the model through this public component.
	/// </summary>
	public ChatViewMediator ViewMediator
    {
        get {
            return mediator;
        }
    }
	
	ChatViewMediator
		mediator;
		
	ChatViewer Viewer;
	
	private ChatModel chatModel
	{
		get { return modelManager.GetModel<ChatModel>(); }
	}

    public ChatView(Transform trans) : base(trans)
    {
		Viewer = trans.GetComponent<ChatViewer>();
		
		UIEventListener.Get(Viewer.messageButton.gameObject).onClick = OnMessageButtonClick;
		UIEventListener.Get(Viewer.allianceChatButton.gameObject).onClick = OnAllicanChatButtonClick;
		UIEventListener.Get(Viewer.worldChatButton.gameObject).onClick = OnWorldChatButtonClick;
		UIEventListener.Get(Viewer.goBackButton.gameObject).onClick = OnGoBackButtonClick;
		UIEventListener.Get(Viewer.sendButton.gameObject).onClick = OnSendButtonClick;
		
		// The input starts with the placeholder text, which OnSendButtonClick treats as empty.
		Viewer.inputLabel.text = GetLangValue("@ChatLabe");
		
		mediator = new ChatViewMediator( this );
			
		//add to application 
		RegisterMediator( mediator );
		
		// Opens the world channel by default; the handler ignores go, so null is passed.
		OnWorldChatButtonClick( null );
    }
	
	public void AddNewMessages( List<HPChatMsg> messages )
	{
		foreach(HPChatMsg chatMsg in messages)
		{
			// Messages for other channels are not added here; they appear when that channel's list
			// is reloaded from ChatModel.
			if( chatMsg.type == chatType )
			{
				AddMessageToChatLog( chatMsg );
			}
		}
	}
	
	void AddMessageToChatLog(HPChatMsg message)
	{
		string text = string.Empty;
		
		// A null name marks a system message, which is shown with a fixed system tag instead of a
		// sender.
		if(message.name != null)
		{
			text = "[FF1ECA]" + message.name + "[" + message.area + "]：[000000]" + message.chatMsg;
		}
		else
		{
			text = "[FF1ECA]【系统】[" + message.area + "]：[000000]" + message.chatMsg;	
		}
		
		Viewer.chatTextList.Add(text);
	}
	
	void OnMessageButtonClick ( GameObject go )
	{
		NoticeManager.Instance.pushNotice(GetLangValue("@CommingSoon"));
	}
	
	void OnAllicanChatButtonClick ( GameObject go )
	{
		// Without an alliance, the channel stays as it was and only a notice is shown.
		if(!ModelManager.Instance.GetModel<AllianceModel>().HasAlliance)
		{
			NoticeManager.Instance.pushNotice(GetLangValue("@NotInAllianceMember"));
			return;
		}
		
		chatType = 1;
		Viewer.typeNameLabel.text = GetLangValue("@GuildChannel");
		
		Viewer.chatTextList.Clear();
		
		AddNewMessages( chatModel.AllianceChatMsgs );
	}
	
	void OnWorldChatButtonClick ( GameObject go = null )
	{
		
		chatType = 0;
		Viewer.typeNameLabel.text = GetLangValue("@WorldChannel");
		Viewer.chatTextList.Clear();
		
		AddNewMessages( chatModel.WorldChatMsgs );
	}
	
	void OnGoBackButtonClick ( GameObject go )
	{
		SendNotification("HideChatView");
	}
	
	void OnSendButtonClick ( GameObject go )
	{
		// Sending is skipped when the input is blank or still shows the placeholder; after a send,
		// the placeholder is restored.
		if(Viewer.inputLabel.text.Trim() == string.Empty || Viewer.inputLabel.text == GetLangValue("@ChatLabe") )
		{
			return;
		}
		
		Params param = new Params();
		param.Set("chatType", chatType);
		param.Set("message", Viewer.inputLabel.text);
		
		SendNotification("SendChatMessage", param);
		
		Viewer.inputLabel.text = GetLangValue("@ChatLabe");
	}
}
