/*
 * Decodes a BattleInfo packet, stores it in the battle model, and then sets waitingBattleTime to
 * 1.
 */
using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// 战斗信息同步命令
/// </summary>
public class BattleInfoSync : BaseBattleCommand
{
    public BattleInfoSync() : base()
    {
    }

    public override void Execute(INotification notification)
    {
        base.Execute(notification);

        Packet packet = notification.Body as Packet;
        System.IO.Stream stream = packet.generateStream();
        Battle.BattleInfo info = ProtoBuf.Serializer.Deserialize<Battle.BattleInfo>(stream);
    
        if (info == null)
        {
            return;
        }
		
		// Any battle type other than fast battle replaces the stored list, so the list holds only
		// this info; fast battle infos pile up behind earlier ones.
		if (info.battleType != (int)BattleModel.BattleType.FAST_BATTLE) 
		{
			if (battleModel.NumBattleInfoList() > 0) {
				battleModel.ClearBattleInfoList();
			}
		}
		
        battleModel.AddBattleInfo(info);

        battleModel.waitingBattleTime = 1;
    }
}
