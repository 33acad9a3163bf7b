/*
 * Asks the server to buy exactly one elite fight. BattleModuleDataSync switches on the same opcode
 * and updates the player's elite counts from the reply.
 */
using UnityEngine;

public class BuyEliteFightTimes : BaseCommand {
	public const string NAME = "BuyEliteFightTimes";
	
	public BuyEliteFightTimes() : base()
	{
	}
	
	/// <summary>
	/// 向服务器发出购买次数消息
	/// </summary>
	/// <param name="notification"></param>
	public override void Execute(PureMVC.Interfaces.INotification notification)
	{
		base.Execute(notification);
		
		Battle.HPBuyEliteFightTimes proto = new Battle.HPBuyEliteFightTimes();
		proto.times = 1;
		packetManager.sendProto((int)Command.BuyEliteFightTimes, proto);
	}
}
