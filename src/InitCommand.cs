/*
 * Wires incoming frames and view requests to commands. Register files each command under the
 * decimal string of every opcode it handles, which is the name PacketManager gives a received
 * frame. Execute also registers the view commands under their NAME strings. A received frame
 * therefore runs the command registered for its opcode.
 */
using System;
using PureMVC.Patterns;

/// <summary>
/// Registers the handler of every server opcode (notification name = opcode) and the view commands.
/// </summary>
public class InitCommand : SimpleCommand
{
	/// <summary>
	/// When set, BattleView sends "Startup" itself, so it can run alone.
	/// </summary>
	public static bool debug;

	/// <summary>
	/// One command may stand for several opcodes and must tell them apart by the packet it
	/// receives. The opcodes come from Command, ProtoDef.SubRole (600x), ProtoDef.SubRecharge and
	/// ProtoDef.Response.
	/// </summary>
	public override void Execute(INotification notification)
	{
		Register(typeof(BattleInfoSync), (int)Command.BattleInfo);
		Register(typeof(BattleModuleDataSync), (int)Command.BossSharesBuy, (int)Command.FastBattle,
			(int)Command.OfflineAccount, (int)Command.BossSweep, (int)Command.BuyEliteFightTimes);
		Register(typeof(BattleStatisticsSync), (int)Command.MapStatisticsSync);
		Register(typeof(RequestBattleResponse), (int)Command.BattleNextInfo);
		Register(typeof(ChatModuleDataSync), (int)Command.ChatPush);
		Register(typeof(SkillCommand), (int)Command.SkillInfoSync);
		Register(typeof(SkillSyncCommand), (int)Command.SkillInfo);
		Register(typeof(ShopCommand), (int)Command.ShopInfoRet, (int)Command.BuyCoinRet);
		// This is registered by its full value 11002, the name a received frame of that opcode is
		// sent under.
		Register(typeof(RechargeCommand), (int)ProtoDef.SubRecharge.SC_HP_SHOP_LIST_SYNC);
		// RoleCommand also takes the generic response 101.
		Register(typeof(RoleCommand), (int)ProtoDef.SubRole.SC_HP_ROLE_CREATE, (int)ProtoDef.SubRole.SC_HP_ROLE_INFO_CHANGE,
			(int)ProtoDef.SubRole.SC_HP_ROLE_REPLACE, (int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE,
			(int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE_REPLACE, (int)ProtoDef.Response.SC_HP_Response);
		Register(typeof(RegestDayCommand), (int)Command.RegisterCycle);
		Register(typeof(ItemOprCommand), (int)Command.ItemUseRet);
		Register(typeof(EquipOprCommand), (int)Command.EquipSwallowRet, (int)Command.EquipExtendRet, (int)Command.EquipCompoundRet);

		Facade.RegisterCommand(RequestBattle.NAME, typeof(RequestBattle));
		Facade.RegisterCommand(SendChatMessage.NAME, typeof(SendChatMessage));
		Facade.RegisterCommand(SweepBoss.NAME, typeof(SweepBoss));
		Facade.RegisterCommand(BuyEliteFightTimes.NAME, typeof(BuyEliteFightTimes));
		Facade.RegisterCommand(ShowQuickBattlePanel.NAME, typeof(ShowQuickBattlePanel));
		Facade.RegisterCommand(ShowBattleResult.NAME, typeof(ShowBattleResult));
		Facade.RegisterCommand(ShowSweepBossResult.NAME, typeof(ShowSweepBossResult));
		Facade.RegisterCommand(ShowBattleStat.NAME, typeof(ShowBattleStat));
		Facade.RegisterCommand(HideBattleStat.NAME, typeof(HideBattleStat));
		// Three names share ShowTipPanelCommand; HintUtility sends "ShowTipPanel" with title and
		// text.
		Facade.RegisterCommand("ShowConfirmPanel", typeof(ShowTipPanelCommand));
		Facade.RegisterCommand("ShowAlert", typeof(ShowTipPanelCommand));
		Facade.RegisterCommand("ShowTipPanel", typeof(ShowTipPanelCommand));
	}

	/// <summary>
	/// Each opcode becomes its decimal string, so 2002 is registered as "2002", matching
	/// PacketManager's notification name.
	/// </summary>
	void Register(Type command, params int[] opcodes)
	{
		foreach (int opcode in opcodes)
		{
			Facade.RegisterCommand(opcode.ToString(), command);
		}
	}
}
