/*
 * Protobuf messages of the honor shop. HonorShopItem holds an id, an itemId and a costHonor price,
 * and HPHonorBuy carries a single id.
 */
using System;
using ProtoBuf;

namespace HonorShop
{
	[ProtoContract(Name=@"HonorShopItem")] [Serializable]
	public class HonorShopItem : IExtensible
	{
		/// <summary>
		/// With IsRequired false, protobuf-net leaves a field holding 0 out of the stream, so a
		/// reader sees 0 whether it was sent or not.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public int id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"costHonor", DataFormat = DataFormat.TwosComplement)] public int costHonor { get; set; }
		private IExtension extensionObject;
		/// <summary>
		/// Holds fields this class does not declare, so they survive a read and a later write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPHonorBuy")] [Serializable]
	public class HPHonorBuy : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public int id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
