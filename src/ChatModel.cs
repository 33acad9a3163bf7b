using System.Collections.Generic;

/// <summary>
/// Chat messages received so far: world channel (type 0) and alliance channel (type 1).
/// </summary>
public class ChatModel : BaseModel
{
    public List<Chat.HPChatMsg> WorldChatMsgs = new List<Chat.HPChatMsg>();
    public List<Chat.HPChatMsg> AllianceChatMsgs = new List<Chat.HPChatMsg>();

    /// <summary>
    /// Keeps each message in its channel, then announces the batch with "NewMessagesPush".
    /// </summary>
    public void AddMessages(List<Chat.HPChatMsg> messages)
    {
        foreach (Chat.HPChatMsg msg in messages)
        {
            if (msg.type == 0)
            {
                WorldChatMsgs.Add(msg);
            }
            else if (msg.type == 1)
            {
                AllianceChatMsgs.Add(msg);
            }
        }
        SendNotification(ChatNotifications.NEW_MESSAGES_PUSH, messages);
    }
}
