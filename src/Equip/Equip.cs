/*
 * Wire form of one equipment item. id is the item's own identity, which EquipModel and the equip
 * replies match on, and equipId is its equipData config row. It also holds two godly bonus slots,
 * each with a bonus id, a star level and star experience.
 */
using System;
using ProtoBuf;

namespace Equip
{
	[ProtoContract(Name=@"EquipInfo")] [Serializable]
	public class EquipInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public long id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.TwosComplement)] public int equipId { get; set; }
		/// <summary>
		/// EquipModel.GetGodlyId sets bit 1 for a nonzero godlyAttrId and bit 2 for a nonzero
		/// godlyAttrId2, so an item with both gives 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"godlyAttrId", DataFormat = DataFormat.TwosComplement)] public int godlyAttrId { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)] public int starLevel { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"starExp", DataFormat = DataFormat.TwosComplement)] public int starExp { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"godlyAttrId2", DataFormat = DataFormat.TwosComplement)] public int godlyAttrId2 { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"starLevel2", DataFormat = DataFormat.TwosComplement)] public int starLevel2 { get; set; }
		[ProtoMember(8, IsRequired = false, Name=@"starExp2", DataFormat = DataFormat.TwosComplement)] public int starExp2 { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
