/// <summary>
/// Game-server opcodes, module * 1000 + n. A request and its reply share a value where the
/// handler compares against the name the sender uses (FastBattle, BuyEliteFightTimes).
/// Role, recharge and the generic response are in ProtoDef.
/// </summary>
public enum Command
{
	// item
	ItemUse = 2001,
	ItemUseRet = 2002,

	// battle
	BattleSet = 3001,
	BattleNextInfo = 3002,
	BattleInfo = 3003,
	MapStatisticsSync = 3004,
	FastBattle = 3005,
	FastBuyBattle = 3006,
	BossSweepBoss = 3007,
	BossSweep = 3008,
	BossSharesBuy = 3009,
	BuyEliteFightTimes = 3010,
	OfflineAccount = 3011,

	// skill (4001 is the skill carry request)
	SkillInfo = 4002,
	SkillInfoSync = 4003,

	// equip (requests 5005 swallow, 5007 extend, 5031 compound)
	EquipSwallowRet = 5006,
	EquipExtendRet = 5008,
	EquipCompoundRet = 5032,

	// chat
	ChatSend = 7001,
	ChatPush = 7002,

	// activity
	RegisterCycle = 8002,
	ExpeditionArmoryItemUse = 8003,

	// shop (requests 10001 and 10003)
	ShopInfoRet = 10002,
	BuyCoinRet = 10004,
}
