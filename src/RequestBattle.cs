/*
 * Sends a battle request built from the notification's Params, where battleType and battleArgs
 * must be boxed ints for the unboxing casts. It then hides the map at once, without waiting for
 * the server's answer.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 请求战斗。
/// </summary>
public class RequestBattle : BaseBattleCommand
{
	public const string NAME = "RequestBattle";
	
	public RequestBattle() : base()
	{
	}
	
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Params param = notification.Body as Params;
		
		Battle.HPBattleRequest proto = new Battle.HPBattleRequest();
		proto.battleType = (int)param.Get("battleType");
		proto.battleArgs = (int)param.Get("battleArgs");
		PacketManager.getInstance().sendProto((int)Command.BattleSet, proto);
		
		SendNotification(BattleNotifications.HIDE_MAP);
	}
}
