/*
 * Sends a chat message to the server as an HPSendChat carrying its text and chat type.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 发送聊天消息。
/// </summary>
public class SendChatMessage : BaseCommand 
{
	public const string NAME = "SendChatMessage";
	
	public SendChatMessage() : base()
	{
	}
	
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		// This is a direct cast, so a body that is not Params throws. chatType must be a boxed
		// int, while a missing message only gives a null text.
		Params param = (Params)notification.Body;
		string text = param.Get("message") as string;
		int type = (int)param.Get("chatType");
		
		Chat.HPSendChat proto = new Chat.HPSendChat();
		proto.chatMsg = text;
		proto.chatType = type;
		
		packetManager.sendProto((int)Command.ChatSend, proto);
	}
}
