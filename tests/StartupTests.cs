using System.Collections.Generic;
using Xunit;

public class StartupTests
{
	[Fact]
	public void ChatPushFrameReachesChatModel()
	{
		World.Start();
		Chat.HPPushChat push = new Chat.HPPushChat();
		Chat.HPChatMsg msg = new Chat.HPChatMsg();
		msg.type = 0;
		msg.name = "阿青";
		msg.area = 3;
		msg.chatMsg = "startup ok";
		push.chatMsg.Add(msg);

		World.Receive((int)Command.ChatPush, push);

		ChatModel chat = ModelManager.Instance.GetModel<ChatModel>();
		Assert.Contains(chat.WorldChatMsgs, m => m.chatMsg == "startup ok" && m.name == "阿青");
	}
}
