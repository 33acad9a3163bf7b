/*
 * Requests and the shared reply for equip operations, all naming items by their long id. Extend
 * carries equipId and extendedEquipId, swallow a target and the items it consumes, and compound a
 * from and a to item. EquipOprCommand reads HPEquipOprRet: it puts equipInfo in place of the item
 * with the same id in the bag or worn list, then drops removedEquipIds from the bag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace EquipOpr
{
	[ProtoContract(Name=@"HPEquipExtend")] [Serializable]
	public class HPEquipExtend : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.TwosComplement)] public long equipId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"extendedEquipId", DataFormat = DataFormat.TwosComplement)] public long extendedEquipId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPEquipSwallow")] [Serializable]
	public class HPEquipSwallow : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.TwosComplement)] public long equipId { get; set; }
		/// <summary>
		/// This is a repeated field, so one request can list several swallowed items; the list
		/// starts empty and is filled by adding.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"swallowedEquipId", DataFormat = DataFormat.TwosComplement)] public List<long> swallowedEquipId { get; } = new List<long>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPEquipCompound")] [Serializable]
	public class HPEquipCompound : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"fromEquipId", DataFormat = DataFormat.TwosComplement)] public long fromEquipId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"toEquipId", DataFormat = DataFormat.TwosComplement)] public long toEquipId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPEquipOprRet")] [Serializable]
	public class HPEquipOprRet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"equipInfo")] public Equip.EquipInfo equipInfo { get; set; }
		/// <summary>
		/// Listed ids that match no bag item change nothing, since EquipOprCommand removes only bag
		/// items and leaves worn items in place.
		/// </summary>
		[ProtoMember(2, Name=@"removedEquipIds", DataFormat = DataFormat.TwosComplement)] public List<long> removedEquipIds { get; } = new List<long>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
