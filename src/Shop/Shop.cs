/*
 * Defines protobuf-net message contracts for shop data: a request with a type and a string item
 * id, a reply holding the type, a refresh count and a list of items, the record for one item, and
 * a pair of coin messages. Each property is mapped to a numbered wire field through ProtoMember.
 * Each class keeps fields it does not know in an extension object, so they survive a
 * read-and-write round trip. Nothing here sends or handles these messages; that happens wherever
 * they are passed to protobuf-net's Serializer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shop
{
	[ProtoContract(Name=@"OPShopInfo")] [Serializable]
	public class OPShopInfo : IExtensible
	{
		/// <summary>
		/// Field 1 is written as a plain varint. With TwosComplement, a negative int takes ten
		/// bytes, so a type of -1 costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		/// <summary>
		/// Unlike ShopItemInfo.itemId, this is a string, sent as length-delimited field 2. A null
		/// value is simply not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"itemId")] public string itemId { get; set; }
		private IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this to store unknown fields. The extension is created only when
		/// createIfMissing is true, so a message without extras keeps extensionObject null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"OPShopInfoRet")] [Serializable]
	public class OPShopInfoRet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"refreshCount", DataFormat = DataFormat.TwosComplement)] public int refreshCount { get; set; }
		/// <summary>
		/// Repeated field 3 has only a getter. protobuf-net appends each decoded ShopItemInfo to
		/// this list, so merging into an instance that already holds items keeps them and adds
		/// more.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"shopItems")] public List<ShopItemInfo> shopItems { get; } = new List<ShopItemInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	/// <summary>
	/// All seven fields are varint ints numbered 1 to 7. Reordering the properties leaves the wire
	/// format unchanged as long as the numbers stay the same.
	/// </summary>
	[ProtoContract(Name=@"ShopItemInfo")] [Serializable]
	public class ShopItemInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public int id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"itemType", DataFormat = DataFormat.TwosComplement)] public int itemType { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"itemCount", DataFormat = DataFormat.TwosComplement)] public int itemCount { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"buyType", DataFormat = DataFormat.TwosComplement)] public int buyType { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"buyPrice", DataFormat = DataFormat.TwosComplement)] public int buyPrice { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"buyDiscont", DataFormat = DataFormat.TwosComplement)] public int buyDiscont { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"OPBuyCoin")] [Serializable]
	public class OPBuyCoin : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"OPBuyCoinRet")] [Serializable]
	public class OPBuyCoinRet : IExtensible
	{
		/// <summary>
		/// An optional field that was never sent reads back as 0, the same as one sent with the
		/// value 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)] public int coin { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"canBuyNums", DataFormat = DataFormat.TwosComplement)] public int canBuyNums { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"coinNums", DataFormat = DataFormat.TwosComplement)] public int coinNums { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"coinPrice", DataFormat = DataFormat.TwosComplement)] public int coinPrice { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
