/*
 * Declares the protobuf-net contracts for skill data: a sync message holding a list of skill
 * records, the record itself (id, item id, role id), a message with three repeated id lists for
 * one role, and a message carrying a role, a bag id and a list of skill ids. Every repeated field
 * is a get-only list that decoding fills by appending. Each class keeps unknown fields in an
 * extension object created on demand.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Skill
{
	[ProtoContract(Name=@"HPSkillInfoSync")] [Serializable]
	public class HPSkillInfoSync : IExtensible
	{
		/// <summary>
		/// Each SkillInfo is written as its own length-delimited field 1 entry, in list order.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"skillInfos")] public List<SkillInfo> skillInfos { get; } = new List<SkillInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"SkillInfo")] [Serializable]
	public class SkillInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)] public int id { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)] public int roleId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPSkillInfo")] [Serializable]
	public class HPSkillInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)] public int roleId { get; set; }
		/// <summary>
		/// skillId1, skillId2 and skillId3 are three separate repeated fields, 2 to 4. IsPacked is
		/// not set, so each element is written with its own field tag.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"skillId1", DataFormat = DataFormat.TwosComplement)] public List<int> skillId1 { get; } = new List<int>();
		[ProtoMember(3, IsRequired = false, Name=@"skillId2", DataFormat = DataFormat.TwosComplement)] public List<int> skillId2 { get; } = new List<int>();
		[ProtoMember(4, IsRequired = false, Name=@"skillId3", DataFormat = DataFormat.TwosComplement)] public List<int> skillId3 { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPSkillCarry")] [Serializable]
	public class HPSkillCarry : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)] public int roleId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"skillBagId", DataFormat = DataFormat.TwosComplement)] public int skillBagId { get; set; }
		/// <summary>
		/// An empty list writes nothing at all, so the reader gets an empty list as well.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"skillId", DataFormat = DataFormat.TwosComplement)] public List<int> skillId { get; } = new List<int>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
