/*
 * Protobuf messages of player roles. RoleInfo describes one role: its ids, name, level,
 * experience, stars, worn equips and base attributes. RoleEquip ties a part to an equip id.
 * HPRoleCreate asks for a role from a role item id and a name, and HPRoleCreateRet answers with a
 * status. RoleRingInfo carries only an item id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Player
{
	[ProtoContract(Name=@"RoleInfo")] [Serializable]
	public class RoleInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)] public int roleId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		/// <summary>
		/// A string has no implicit default, so an unsent name reads as null.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"name")] public string name { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"prof", DataFormat = DataFormat.TwosComplement)] public int prof { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)] public int level { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)] public int exp { get; set; }
		[ProtoMember(8, IsRequired = false, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)] public int starLevel { get; set; }
		/// <summary>
		/// Get-only list filled on read with one RoleEquip per entry sent; a new RoleInfo starts
		/// with it empty.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"equips")] public List<RoleEquip> equips { get; } = new List<RoleEquip>();
		/// <summary>
		/// This is null when field 10 is absent. A nested message is written only when set.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name=@"baseAttr")] public Attribute.AttrInfo baseAttr { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"RoleEquip")] [Serializable]
	public class RoleEquip : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"part", DataFormat = DataFormat.TwosComplement)] public int part { get; set; }
		/// <summary>
		/// A long, the same width as the entry ids of Item.ItemInfo, unlike the int part.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.TwosComplement)] public long equipId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"RoleRingInfo")] [Serializable]
	public class RoleRingInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	/// <summary>
	/// roleItemId and roleName are sent as given; a null name is left out of the stream.
	/// </summary>
	[ProtoContract(Name=@"HPRoleCreate")] [Serializable]
	public class HPRoleCreate : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleItemId", DataFormat = DataFormat.TwosComplement)] public int roleItemId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"roleName")] public string roleName { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPRoleCreateRet")] [Serializable]
	public class HPRoleCreateRet : IExtensible
	{
		/// <summary>
		/// status reads 0 when the field is absent, as an unsent int reads 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)] public int status { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
