/*
 * Protobuf messages of role baptize. HPRoleBaptize names a role and a type, and HPRoleBaptizeRet
 * returns a list of ints. HPRoleAttrReplace names only the role whose attributes are replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace RoleOpr
{
	[ProtoContract(Name=@"HPRoleBaptize")] [Serializable]
	public class HPRoleBaptize : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)] public int roleId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPRoleBaptizeRet")] [Serializable]
	public class HPRoleBaptizeRet : IExtensible
	{
		/// <summary>
		/// Written as plain varints, one per value, since IsPacked is not set. The list is empty
		/// when the reply carries none.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"values", DataFormat = DataFormat.TwosComplement)] public List<int> values { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPRoleAttrReplace")] [Serializable]
	public class HPRoleAttrReplace : IExtensible
	{
		/// <summary>
		/// Only the role id is sent; nothing says which values to take.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)] public int roleId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
