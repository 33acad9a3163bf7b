/*
 * Decodes a map statistics packet and hands it to the battle view mediator. If that mediator is
 * not available as a BattleViewMediator, the decoded data is dropped.
 */
using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// 战斗统计数据同步
/// </summary>
public class BattleStatisticsSync : BaseBattleCommand 
{
	public const string NAME = "BattleStatisticsSync";
	
	public BattleStatisticsSync() : base()
	{
	}

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Packet packet = notification.Body as Packet;
		System.IO.Stream stream = packet.generateStream();
		Battle.HPMapStatisticsSync proto = ProtoBuf.Serializer.Deserialize<Battle.HPMapStatisticsSync>(stream);
		
		if (battleViewMediator != null) 
		{
			battleViewMediator.SetBattleStatData(proto);
		}
	}
}
