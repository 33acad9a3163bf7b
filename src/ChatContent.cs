using UnityEngine;

/// <summary>
/// Popup with one chat message ("chat", a Chat.HPChatMsg): its name and text, and an OK button
/// that closes it.
/// </summary>
public class ChatContent : BaseUIContent
{
	public UILabel nameLabel;
	public UILabel textLabel;

	public override void show(Params param)
	{
		base.show(param);
		Chat.HPChatMsg chat = param.Get("chat") as Chat.HPChatMsg;
		nameLabel.text = chat.name ?? string.Empty;
		textLabel.text = chat.chatMsg;
	}

	public void OnOKButtonClick()
	{
		ClosePop();
	}
}
