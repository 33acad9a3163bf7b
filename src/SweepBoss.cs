/*
 * Sends a boss sweep request for the map ID, which must be a boxed int stored under mapId in the
 * notification's Params.
 */
using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// 扫荡Boss
/// </summary>
public class SweepBoss : BaseBattleCommand 
{
	public const string NAME = "SweepBoss";
	
	public SweepBoss() : base()
	{
	}
	
	/// <summary>
	/// 向服务器发出扫荡Boss请求
	/// </summary>
	/// <param name="notification"></param>
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Params param = notification.Body as Params;
		
		Battle.HPBossWipe proto = new Battle.HPBossWipe();
		proto.mapId = (int)param.Get("mapId");
		packetManager.sendProto((int)Command.BossSweepBoss, proto);
	}
}
