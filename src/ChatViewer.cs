/*
 * Holds inspector-assigned widget references that ChatView reads in its constructor to wire
 * buttons and fill labels.
 */
using UnityEngine;

public class ChatViewer : MonoBehaviour 
{
	public UIButton messageButton;
	
	public UIButton allianceChatButton;
	
	public UIButton worldChatButton;
	
	public UIButton goBackButton;
	
	public UILabel typeNameLabel;
	
	public UILabel inputLabel;
	
	public UIButton
		sendButton;
	
	public UITextList
		chatTextList;
}
