/*
 * Protobuf messages of the recharge shop list. HPFetchShopList asks for the list for a platform
 * string. HPShopListSync returns it as ShopItem entries, each with a product id, type, price, gold
 * and ratio.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Recharge
{
	[ProtoContract(Name=@"HPShopListSync")] [Serializable]
	public class HPShopListSync : IExtensible
	{
		/// <summary>
		/// Get-only list filled on read, in the order the entries arrive.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"shopItems")] public List<ShopItem> shopItems { get; } = new List<ShopItem>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"ShopItem")] [Serializable]
	public class ShopItem : IExtensible
	{
		/// <summary>
		/// A string id that is null when unsent, unlike the int fields below, which read 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"productId")] public string productId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"productType", DataFormat = DataFormat.TwosComplement)] public int productType { get; set; }
		/// <summary>
		/// Plain ints; the message itself gives no unit or currency.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"productPrice", DataFormat = DataFormat.TwosComplement)] public int productPrice { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)] public int gold { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"ratio", DataFormat = DataFormat.TwosComplement)] public int ratio { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPFetchShopList")] [Serializable]
	public class HPFetchShopList : IExtensible
	{
		/// <summary>
		/// The platform string goes out as given; a null value leaves the field out.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"platform")] public string platform { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
