/*
 * Decodes the server's next-battle info. For boss challenge, tower and formation battles it sends
 * CHALLENGE_BOSS with a display name; any other battle type produces no notification.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class RequestBattleResponse : BaseBattleCommand
{
	public RequestBattleResponse() : base()
	{
	}

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Packet packet = notification.Body as Packet;
		System.IO.Stream stream = packet.generateStream();
		Battle.HPBattleNextInfo proto = ProtoBuf.Serializer.Deserialize<Battle.HPBattleNextInfo>(stream);
		
		// The three listed types share one case body, so a type added here gets the same naming
		// rule.
		switch (proto.battleType) 
		{
			//BOSS挑战
			case (int)BattleModel.BattleType.CHALLENGE_BOSS:
			case (int)BattleModel.BattleType.TOWER:
			case (int)BattleModel.BattleType.FORMATION_BATTLE:
			{
                //名称不为空，用它作为显示名称
                if (proto.name != string.Empty)
                {
				    SendNotification(BattleNotifications.CHALLENGE_BOSS, proto.name);
                }
                //否则，则显示为精英副本的名称
                else 
                {
                    SendNotification(BattleNotifications.CHALLENGE_BOSS, GetLangValue("@EliteMap"));
                }
			}
			break;
		}
	}
}
