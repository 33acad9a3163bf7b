/*
 * Battle messages mapped by protobuf-net. BattleInfo carries a whole fight: the fighters as
 * Character entries and the events in order as Action entries, each with one acting Person and the
 * Persons it hits. Requests and replies for boss wipes, quick battles and bought fight counts sit
 * beside it. Replies with rewards share OfflineResult and Award, and Award's DropAward splits
 * drops into equips and treasures, with items inside treasures. BattleActorInfo reads a
 * Character's level, name and hp when a fighter enters, and a Person's hp after each action.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Battle
{
	[ProtoContract(Name=@"BattleInfo")] [Serializable]
	public class BattleInfo : IExtensible
	{
		/// <summary>
		/// TwosComplement writes these ints as plain varints, so a small positive value takes one
		/// byte and any negative value takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"battleType", DataFormat = DataFormat.TwosComplement)] public int battleType { get; set; }
		/// <summary>
		/// Repeated fields are get-only lists created with the object, so they are never null and
		/// protobuf-net fills them in place; code can loop over them without a null check.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"character")] public List<Character> character { get; } = new List<Character>();
		/// <summary>
		/// Inside BattleInfo the name Action means the nested class below and not System.Action
		/// from the using above, because nested types win name lookup.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"action")] public List<Action> action { get; } = new List<Action>();
		[ProtoContract(Name=@"Character")] [Serializable]
		public class Character : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)] public int pos { get; set; }
			[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
			/// <summary>
			/// Unset, name reads as null, and BattleActorInfo.Show concatenates it as nothing: a
			/// level 10 fighter with no name shows as LV10 followed by a space.
			/// </summary>
			[ProtoMember(3, IsRequired = false, Name=@"name")] public string name { get; set; }
			[ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)] public int level { get; set; }
			/// <summary>
			/// BattleActorInfo.Show takes this hp as the bar's maximum, so a fighter sent with 800
			/// shows 800/800, and every later Person hp is drawn against that 800.
			/// </summary>
			[ProtoMember(5, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)] public int hp { get; set; }
			private IExtension extensionObject;
			/// <summary>
			/// GetExtensionObject is implemented explicitly, so it is reached only through the
			/// IExtensible interface, as protobuf-net calls it, and not through the class.
			/// </summary>
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		[ProtoContract(Name=@"Action")] [Serializable]
		public class Action : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)] public int type { get; set; }
			/// <summary>
			/// active is a single message and passive a list, so an action has one actor and any
			/// number of targets, including none.
			/// </summary>
			[ProtoMember(2, IsRequired = false, Name=@"active")] public Person active { get; set; }
			[ProtoMember(3, IsRequired = false, Name=@"passive")] public List<Person> passive { get; } = new List<Person>();
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		[ProtoContract(Name=@"Person")] [Serializable]
		public class Person : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)] public int pos { get; set; }
			/// <summary>
			/// BattleActorInfo.Update sets the bar from this hp alone: with a maximum of 800 and hp
			/// 200 the slider stands at 0.25 and the label reads 200/800.
			/// </summary>
			[ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)] public int hp { get; set; }
			[ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)] public int status { get; set; }
			/// <summary>
			/// effect is a message, so it reads as null when the sender left it out, and reading
			/// effectType through it then throws.
			/// </summary>
			[ProtoMember(4, IsRequired = false, Name=@"effect")] public Effect effect { get; set; }
			/// <summary>
			/// Each buffInfo entry pairs a buffId with a buffRound; the list is empty, not null,
			/// when the Person has none.
			/// </summary>
			[ProtoMember(5, IsRequired = false, Name=@"buffInfo")] public List<BuffInfo> buffInfo { get; } = new List<BuffInfo>();
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		[ProtoContract(Name=@"Effect")] [Serializable]
		public class Effect : IExtensible
		{
			/// <summary>
			/// Unlike the plain int fields, effectType keeps a nullable backing field, so never
			/// sent (null) and sent as 0 stay apart, although the getter returns 0 for both.
			/// </summary>
			private int? _effectType;
			[ProtoMember(1, IsRequired = false, Name=@"effectType", DataFormat = DataFormat.TwosComplement)] public int effectType { get => _effectType ?? 0; set => _effectType = value; }
			/// <summary>
			/// protobuf-net takes a bool property named after a member plus Specified as the rule
			/// for writing it, so the field goes out only while this is true. Setting it false
			/// clears the value to null; setting it true keeps the current value, or stores 0 if
			/// there was none. XmlIgnore keeps this helper out of XML serialization.
			/// </summary>
			[XmlIgnore] public bool effectTypeSpecified { get => _effectType != null; set => _effectType = value ? effectType : null; }
			private int? _effectValue;
			/// <summary>
			/// effectValue follows the same pattern: assigning any value, 0 included, marks it as
			/// present.
			/// </summary>
			[ProtoMember(2, IsRequired = false, Name=@"effectValue", DataFormat = DataFormat.TwosComplement)] public int effectValue { get => _effectValue ?? 0; set => _effectValue = value; }
			[XmlIgnore] public bool effectValueSpecified { get => _effectValue != null; set => _effectValue = value ? effectValue : null; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		[ProtoContract(Name=@"BuffInfo")] [Serializable]
		public class BuffInfo : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"buffId", DataFormat = DataFormat.TwosComplement)] public int buffId { get; set; }
			[ProtoMember(2, IsRequired = false, Name=@"buffRound", DataFormat = DataFormat.TwosComplement)] public int buffRound { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		/// <summary>
		/// BattleInfo keeps its own extension store like every contract here, so unknown fields at
		/// this level survive a decode and re-encode.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBattleRequest")] [Serializable]
	public class HPBattleRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"battleType", DataFormat = DataFormat.TwosComplement)] public int battleType { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"battleArgs", DataFormat = DataFormat.TwosComplement)] public int battleArgs { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBattleNextInfo")] [Serializable]
	public class HPBattleNextInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"battleType", DataFormat = DataFormat.TwosComplement)] public int battleType { get; set; }
		/// <summary>
		/// name starts non-null, so a reply that leaves it out still reads as a string rather than
		/// null; Character.name above has no such default.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"name")] public string name { get; set; } = "";
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPMapStatisticsSync")] [Serializable]
	public class HPMapStatisticsSync : IExtensible
	{
		/// <summary>
		/// Each statistic is a separate optional int; any left out of a sync reads as 0, which
		/// cannot be told apart from a real 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"fightTimes", DataFormat = DataFormat.TwosComplement)] public int fightTimes { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"winRate", DataFormat = DataFormat.TwosComplement)] public int winRate { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"averageTime", DataFormat = DataFormat.TwosComplement)] public int averageTime { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"expRate", DataFormat = DataFormat.TwosComplement)] public int expRate { get; set; }
		[ProtoMember(5, IsRequired = false, Name=@"expRatio", DataFormat = DataFormat.TwosComplement)] public int expRatio { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"equipRate", DataFormat = DataFormat.TwosComplement)] public int equipRate { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"equipRatio", DataFormat = DataFormat.TwosComplement)] public int equipRatio { get; set; }
		[ProtoMember(8, IsRequired = false, Name=@"coinRate", DataFormat = DataFormat.TwosComplement)] public int coinRate { get; set; }
		[ProtoMember(9, IsRequired = false, Name=@"coinRatio", DataFormat = DataFormat.TwosComplement)] public int coinRatio { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBossWipe")] [Serializable]
	public class HPBossWipe : IExtensible
	{
		/// <summary>
		/// HPBossWipe and HPFastBattle each carry only a mapId, but their replies differ:
		/// HPFastBattleRet wraps a full OfflineResult, while HPBossWipeRet has only an Award and a
		/// level pair.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = DataFormat.TwosComplement)] public int mapId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBossWipeRet")] [Serializable]
	public class HPBossWipeRet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"award")] public Award award { get; set; }
		private int? _fromLevel;
		/// <summary>
		/// As in Effect, the levels keep nullable backing fields: fromLevelSpecified tells whether
		/// the value was in the message, and only a set value is written out.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"fromLevel", DataFormat = DataFormat.TwosComplement)] public int fromLevel { get => _fromLevel ?? 0; set => _fromLevel = value; }
		[XmlIgnore] public bool fromLevelSpecified { get => _fromLevel != null; set => _fromLevel = value ? fromLevel : null; }
		private int? _upToLevel;
		[ProtoMember(3, IsRequired = false, Name=@"upToLevel", DataFormat = DataFormat.TwosComplement)] public int upToLevel { get => _upToLevel ?? 0; set => _upToLevel = value; }
		[XmlIgnore] public bool upToLevelSpecified { get => _upToLevel != null; set => _upToLevel = value ? upToLevel : null; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBuyEliteFightTimes")] [Serializable]
	public class HPBuyEliteFightTimes : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = DataFormat.TwosComplement)] public int times { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBuyEliteFightTimesRet")] [Serializable]
	public class HPBuyEliteFightTimesRet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"eliteFightTimes", DataFormat = DataFormat.TwosComplement)] public int eliteFightTimes { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"eliteFightBuyTimes", DataFormat = DataFormat.TwosComplement)] public int eliteFightBuyTimes { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPBuyBossFightTimesRet")] [Serializable]
	public class HPBuyBossFightTimesRet : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"bossFightTimes", DataFormat = DataFormat.TwosComplement)] public int bossFightTimes { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"bossFightBuyTimes", DataFormat = DataFormat.TwosComplement)] public int bossFightBuyTimes { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPFastBattle")] [Serializable]
	public class HPFastBattle : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = DataFormat.TwosComplement)] public int mapId { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPFastBattleRet")] [Serializable]
	public class HPFastBattleRet : IExtensible
	{
		/// <summary>
		/// HPFastBattleRet and HPOfflineAccount hold the same OfflineResult shape, so code that
		/// reads one result reads the other.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"result")] public OfflineResult result { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"HPOfflineAccount")] [Serializable]
	public class HPOfflineAccount : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"result")] public OfflineResult result { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"OfflineResult")] [Serializable]
	public class OfflineResult : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = DataFormat.TwosComplement)] public int mapId { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"winTimes", DataFormat = DataFormat.TwosComplement)] public int winTimes { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"loseTimes", DataFormat = DataFormat.TwosComplement)] public int loseTimes { get; set; }
		[ProtoMember(4, IsRequired = false, Name=@"useTime", DataFormat = DataFormat.TwosComplement)] public int useTime { get; set; }
		/// <summary>
		/// Here fromLevel and upToLevel are plain ints, unlike in HPBossWipeRet, so an absent level
		/// reads as 0 with no way to tell it was left out.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"fromLevel", DataFormat = DataFormat.TwosComplement)] public int fromLevel { get; set; }
		[ProtoMember(6, IsRequired = false, Name=@"upToLevel", DataFormat = DataFormat.TwosComplement)] public int upToLevel { get; set; }
		[ProtoMember(7, IsRequired = false, Name=@"award")] public Award award { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"Award")] [Serializable]
	public class Award : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)] public int exp { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)] public int coin { get; set; }
		/// <summary>
		/// drop is null when a reward has no drop message, while exp and coin read as 0; code
		/// reaching award.drop.equip has to check drop first.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"drop")] public DropAward drop { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	[ProtoContract(Name=@"DropAward")] [Serializable]
	public class DropAward : IExtensible
	{
		/// <summary>
		/// Within DropAward the names Equip and Item mean the nested classes below, not the
		/// Equip.EquipInfo and Item.ItemInfo types used by the bag and equip slots, so this Equip
		/// carries only quality, count and sellCoin.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"equip")] public List<Equip> equip { get; } = new List<Equip>();
		[ProtoMember(2, IsRequired = false, Name=@"treasure")] public List<Treasure> treasure { get; } = new List<Treasure>();
		[ProtoContract(Name=@"Equip")] [Serializable]
		public class Equip : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)] public int quality { get; set; }
			[ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)] public int count { get; set; }
			[ProtoMember(3, IsRequired = false, Name=@"sellCoin", DataFormat = DataFormat.TwosComplement)] public int sellCoin { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		[ProtoContract(Name=@"Treasure")] [Serializable]
		public class Treasure : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
			[ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)] public int state { get; set; }
			/// <summary>
			/// A treasure holds its own list of items, and Item here is the sibling class
			/// DropAward.Item.
			/// </summary>
			[ProtoMember(3, IsRequired = false, Name=@"item")] public List<Item> item { get; } = new List<Item>();
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		[ProtoContract(Name=@"Item")] [Serializable]
		public class Item : IExtensible
		{
			[ProtoMember(1, IsRequired = false, Name=@"itemType", DataFormat = DataFormat.TwosComplement)] public int itemType { get; set; }
			[ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)] public int itemId { get; set; }
			[ProtoMember(3, IsRequired = false, Name=@"itemCount", DataFormat = DataFormat.TwosComplement)] public int itemCount { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
