/*
 * Protocol buffer messages for chat, serialized with protobuf-net. HPSendChat carries one outgoing
 * message with its chat type. HPPushChat carries a batch of HPChatMsg entries, which ChatModel
 * files by type (0 world, 1 alliance) and ChatContent shows by name and text.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Chat
{
	[ProtoContract(Name=@"HPSendChat")] [Serializable]
	public class HPSendChat : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"chatType", DataFormat = DataFormat.TwosComplement)] public int chatType { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"chatMsg")] public string chatMsg { get; set; }
		private IExtension extensionObject;
		/// <summary>
		/// Fields whose tags this class does not declare are kept in extensionObject, created on
		/// demand, so they survive a read and rewrite.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPPushChat")] [Serializable]
	public class HPPushChat : IExtensible
	{
		/// <summary>
		/// The list is get-only and starts empty; deserializing adds each received entry in wire
		/// order.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"chatMsg")] public List<HPChatMsg> chatMsg { get; } = new List<HPChatMsg>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPChatMsg")] [Serializable]
	public class HPChatMsg : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		/// <summary>
		/// When this is null, ChatContent shows an empty name.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"name")] public string name { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"area", DataFormat = DataFormat.TwosComplement)] public int area { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"chatMsg")] public string chatMsg { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
