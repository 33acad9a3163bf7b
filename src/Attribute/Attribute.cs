/*
 * A list of attribute id/value pairs as protobuf-net contracts, with AttrInfo holding the repeated
 * Attr entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Attribute
{
	[ProtoContract(Name=@"AttrInfo")] [Serializable]
	public class AttrInfo : IExtensible
	{
		/// <summary>
		/// The list is get-only and created with the object, so it is never null; protobuf-net adds
		/// decoded entries to it, and an empty list means none were sent.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"attribute")] public List<Attr> attribute { get; } = new List<Attr>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"Attr")] [Serializable]
	public class Attr : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"attrId", DataFormat = DataFormat.TwosComplement)] public int attrId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"attrValue", DataFormat = DataFormat.TwosComplement)] public int attrValue { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
