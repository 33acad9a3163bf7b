/*
 * Protobuf messages of item use. HPItemUse asks to use itemCount of an item. HPItemUseRet returns
 * the changed bag entries and, for a level up, its outcome and the item id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace ItemOpr
{
	[ProtoContract(Name=@"HPItemUse")] [Serializable]
	public class HPItemUse : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"itemCount", DataFormat = DataFormat.TwosComplement)] public int itemCount { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPItemUseRet")] [Serializable]
	public class HPItemUseRet : IExtensible
	{
		/// <summary>
		/// Get-only list that protobuf-net fills on read. ItemOprCommand drops from the bag any
		/// entry whose count is 0 or less.
		/// </summary>
		[ProtoMember(1, Name=@"items")] public List<Item.ItemInfo> items { get; } = new List<Item.ItemInfo>();
		/// <summary>
		/// This stays null until field 2 is read or set, which lets levelUpSuccessSpecified tell an
		/// absent field from false.
		/// </summary>
		private bool? _levelUpSuccess;
		[ProtoMember(2, IsRequired = false, Name=@"levelUpSuccess")] public bool levelUpSuccess { get => _levelUpSuccess ?? false; set => _levelUpSuccess = value; }
		/// <summary>
		/// Setting this true keeps the current value (false when none); setting it false clears it
		/// to null.
		/// </summary>
		[XmlIgnore] public bool levelUpSuccessSpecified { get => _levelUpSuccess != null; set => _levelUpSuccess = value ? levelUpSuccess : null; }
		[ProtoMember(3, IsRequired = false, Name=@"levelUpItemId", DataFormat = DataFormat.TwosComplement)] public int levelUpItemId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
