/*
 * Notification names for an incoming chat message and a new system notice.
 */
using UnityEngine;

public class ChatNotifications {
	public const string NEW_MESSAGES_PUSH   = "NewMessagesPush";	//有新的聊天消息
	public const string SYSTEMNOTICE = "SYSTEM_NOTICE";	//有新的系统公告
}
