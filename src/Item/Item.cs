/*
 * Protobuf message of one bag entry. Several entries may share an itemId, each with its own id.
 */
using System;
using ProtoBuf;

namespace Item
{
	[ProtoContract(Name=@"ItemInfo")] [Serializable]
	public class ItemInfo : IExtensible
	{
		/// <summary>
		/// This is a long that identifies the entry. ItemOprCommand replaces or removes the bag
		/// entry with the same id.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public long id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)] public int count { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)] public int exp { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
