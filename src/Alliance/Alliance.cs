/*
 * Alliance shop messages mapped by protobuf-net: AllianceShopItem describes one item on offer, and
 * HPAllianceShopBuyC carries a purchase. Every field is an optional plain int, so a field missing
 * from the message reads as 0.
 */
using System;
using ProtoBuf;

namespace Alliance
{
	[ProtoContract(Name=@"AllianceShopItem")] [Serializable]
	public class AllianceShopItem : IExtensible
	{
		/// <summary>
		/// The field numbers, not the property names, identify each value in the encoded message,
		/// so they must stay as they are for messages to keep decoding.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public int id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"contribution", DataFormat = DataFormat.TwosComplement)] public int contribution { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"remTime", DataFormat = DataFormat.TwosComplement)] public int remTime { get; set; }
		private IExtension extensionObject;
		/// <summary>
		/// Fields this class does not know are kept in extensionObject on decode and written back
		/// out when the object is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPAllianceShopBuyC")] [Serializable]
	public class HPAllianceShopBuyC : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public int id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
