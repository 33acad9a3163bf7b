using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// 处理聊天模块
/// </summary>
public class ChatModuleDataSync : BaseCommand
{
	/// <summary>
	/// Handles chat packets; only ChatPush is used.
	/// </summary>
	public ChatModuleDataSync() : base()
	{
	}
	
	/// <summary>
	/// 聊天模块数据
	/// </summary>
	private ChatModel chatModel
	{
		get
		{
			return modelManager.GetModel<ChatModel>();
		}
	}
	
	/// <summary>
	/// 执行命令
	/// </summary>
	/// <param name='notification'>
	/// Notification.
	/// </param>
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Packet packet = notification.Body as Packet;
		System.IO.Stream stream = packet.generateStream();
		int opcode = packet.getOpcode();
		
		switch (opcode)
		{
			case (int)Command.ChatPush: {
				ChatMessagesPushHandler(stream);
			}
			break;
		}
	}
	
	/// <summary>
	/// 处理推送的聊天消息
	/// </summary>
	/// <param name='stream'>
	/// Stream.
	/// </param>
	private void ChatMessagesPushHandler(System.IO.Stream stream)
	{
		Chat.HPPushChat proto = ProtoBuf.Serializer.Deserialize<Chat.HPPushChat>(stream);
		// The whole batch of pushed messages is added to the chat model in a single call.
		chatModel.AddMessages(proto.chatMsg);
	}
}
