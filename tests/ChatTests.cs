/*
 * Tests the chat screen end to end by driving the shared World harness. Messages are injected
 * through World.Receive or placed straight into ChatModel, and clicks go through World.Click.
 * Results are read back from the ChatViewer's log lines, the notice list and the frames recorded
 * by the fake server. OpenChat and Msg build the screen and the messages each test needs.
 */
using Chat;
using UnityEngine;
using Xunit;

public class ChatTests
{
	/// <summary>The battle screen as the main screen loads it, its chat opened; returns the Chat node.</summary>
	static Transform OpenChat()
	{
		// The battle view is built before ShowChatView is sent, and the Chat child is then looked
		// up under that view by name.
		Transform view = World.BattleView();
		ApplicationFacade.GetInstance().SendNotification("ShowChatView");
		return view.Find("Chat");
	}

	static HPChatMsg Msg(int type, string name, string text)
	{
		HPChatMsg msg = new HPChatMsg();
		msg.type = type;
		msg.name = name;
		// Every message built here has area 3, and the expected log lines in the push test carry
		// that same [3].
		msg.area = 3;
		msg.chatMsg = text;
		return msg;
	}

	static string Lang(string key)
	{
		return DataManager.Instance.parseLanSymbol(key);
	}

	[Fact]
	public void ChatPushShowsWorldLinesInTheLog()
	{
		ChatViewer chat = OpenChat().GetComponent<ChatViewer>();
		HPPushChat push = new HPPushChat();
		push.chatMsg.Add(Msg(0, "阿青", "大家好"));
		push.chatMsg.Add(Msg(0, null, "服务器维护"));
		push.chatMsg.Add(Msg(1, "阿红", "同盟集合"));

		// The push holds two type-0 messages and one type-1 message, so both routing paths are
		// covered in one receive.
		World.Receive((int)Command.ChatPush, push);

		Assert.Contains("[FF1ECA]阿青[3]：[000000]大家好", chat.chatTextList.lines);
		// A message whose name is null is logged under the system label instead of a sender name.
		Assert.Contains("[FF1ECA]【系统】[3]：[000000]服务器维护", chat.chatTextList.lines);
		// The type-1 message stays out of the world log but is still stored in the model's
		// alliance list.
		Assert.DoesNotContain(chat.chatTextList.lines, l => l.Contains("同盟集合"));
		Assert.Contains(ModelManager.Instance.GetModel<ChatModel>().AllianceChatMsgs, m => m.chatMsg == "同盟集合");
	}

	[Fact]
	public void GuildChannelOnlyInsideAnAllianceMessageNoticeAndBack()
	{
		AllianceModel alliance = ModelManager.Instance.GetModel<AllianceModel>();
		alliance.HasAlliance = false;
		ChatModel model = ModelManager.Instance.GetModel<ChatModel>();
		model.WorldChatMsgs.Add(Msg(0, "阿青", "世界消息"));
		model.AllianceChatMsgs.Add(Msg(1, "阿红", "同盟消息"));
		Transform chat = OpenChat();
		ChatViewer viewer = chat.GetComponent<ChatViewer>();
		// Notices are cleared after the screen opens, so the exact-list check below sees only what
		// the click produced.
		NoticeManager.Instance.notices.Clear();
		Assert.Equal(Lang("@WorldChannel"), viewer.typeNameLabel.text);
		Assert.Contains(viewer.chatTextList.lines, l => l.Contains("世界消息"));

		// While HasAlliance is false, the guild button only raises a notice and the world channel
		// stays selected.
		World.Click(viewer.allianceChatButton.gameObject);
		Assert.Equal(new[] { Lang("@NotInAllianceMember") }, NoticeManager.Instance.notices);
		Assert.Equal(Lang("@WorldChannel"), viewer.typeNameLabel.text);

		// With HasAlliance set, the same button switches channels, and the log shows only alliance
		// messages.
		alliance.HasAlliance = true;
		World.Click(viewer.allianceChatButton.gameObject);
		Assert.Equal(Lang("@GuildChannel"), viewer.typeNameLabel.text);
		Assert.Contains(viewer.chatTextList.lines, l => l.Contains("同盟消息"));
		Assert.DoesNotContain(viewer.chatTextList.lines, l => l.Contains("世界消息"));

		World.Click(viewer.worldChatButton.gameObject);
		Assert.Equal(Lang("@WorldChannel"), viewer.typeNameLabel.text);
		Assert.DoesNotContain(viewer.chatTextList.lines, l => l.Contains("同盟消息"));

		World.Click(viewer.messageButton.gameObject);
		Assert.Equal(Lang("@CommingSoon"), World.LastNotice());

		Assert.True(chat.gameObject.activeSelf);
		World.Click(viewer.goBackButton.gameObject);
		Assert.False(chat.gameObject.activeSelf);
	}

	[Fact]
	public void SendButtonSendsTheInputOnItsChannel()
	{
		ModelManager.Instance.GetModel<AllianceModel>().HasAlliance = true;
		ChatViewer viewer = OpenChat().GetComponent<ChatViewer>();
		World.Click(viewer.allianceChatButton.gameObject);
		// Frames already recorded are counted first, so the final check measures only the sends
		// made in this test.
		int sent = World.Server.Frames.FindAll(f => f.Opcode == (int)Command.ChatSend).Count;

		// Whitespace input and the placeholder text are both clicked through. Only the third, real
		// text may add a frame.
		viewer.inputLabel.text = "  ";
		World.Click(viewer.sendButton.gameObject);
		viewer.inputLabel.text = Lang("@ChatLabe");
		World.Click(viewer.sendButton.gameObject);
		viewer.inputLabel.text = "集合打怪";
		World.Click(viewer.sendButton.gameObject);

		HPSendChat last = World.Sent<HPSendChat>((int)Command.ChatSend);
		Assert.Equal("集合打怪", last.chatMsg);
		// chatType 1 follows from the alliance channel chosen before any text was typed.
		Assert.Equal(1, last.chatType);
		Assert.Equal(sent + 1, World.Server.Frames.FindAll(f => f.Opcode == (int)Command.ChatSend).Count);
		// After a real send, the input goes back to the placeholder text.
		Assert.Equal(Lang("@ChatLabe"), viewer.inputLabel.text);
	}

	[Fact]
	public void GenericResponsePopsTheChatPopup()
	{
		World.Start();

		// The generic response carries an HPChatMsg, and its name and text fill the pop-up.
		World.Receive((int)ProtoDef.Response.SC_HP_Response, Msg(0, "阿青", "你好"));

		GameObject pop = GameObject.Find("/UI Root/Manager/ChatContent(Clone)");
		Assert.Equal("阿青", World.Text(pop.transform, "Name"));
		Assert.Equal("你好", World.Text(pop.transform, "Text"));
		World.Click(pop.transform.Find("OK Button").gameObject);
		// After OK, the pop-up can no longer be found under the manager node.
		Assert.Null(GameObject.Find("/UI Root/Manager/ChatContent(Clone)"));
	}
}
