/*
 * Decodes battle-related server replies and routes each one by opcode. Purchase replies update the
 * player model. A boss sweep reply is forwarded as the body of a ShowSweepBossResult notification.
 * Quick and offline battle results become a title and text for ShowBattleResult.
 * ParseOfflineResult builds that text from battleActionParser fight-log templates: a summary line,
 * then one line per dropped equipment or treasure. Opcodes not in the switch are read into a
 * stream and otherwise ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class BattleModuleDataSync : BaseBattleCommand
{
	/// <summary>
	/// Template keys passed to battleActionParser.GetFightLogConfigText; each one picks the
	/// fight-log text that a single result line is built from.
	/// </summary>
	private const int baginfo_info4 = 11;
	private const int send_activeoffilne = 12;
	private const int outline_equipinfo7 = 13;
	private const int outline_equipinfo9 = 14;
	private const int outline_equipinfo5 = 15;
	private const int outline_equipinfo6 = 16;
	private const int outline_equipinfo1 = 17;
	private const int outline_equipinfo8 = 18;
	private const int outline_equipinfo13 = 19;
	private const int outline_equipinfo12 = 20;
	private const int outline_equipinfo14 = 21;
	private const int outline_equipinfo3 = 22;
	private const int outline_equipinfo2 = 23;
	private const int outline_equipinfo4 = 24;
	private const int outline_equipinfo10 = 25;
	
	public BattleModuleDataSync() : base()
	{
	}

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		Packet packet = notification.Body as Packet;
		System.IO.Stream stream = packet.generateStream();
	
		switch (packet.getOpcode())
		{
				case (int)Command.BossSharesBuy: {
					BuyBossFightTimesHandler(stream);
				}
				break;
				
				case (int)Command.FastBattle: {
					QuickBattleResultHandler(stream);
				}
				break;
				
				case (int) Command.OfflineAccount:
				{
					OfflineBattleResultHandler(stream);
				}
				break;
				
				case (int)Command.BossSweep: 
				{
					SweepBossHandler(stream);
				}
				break;
				
				case (int) Command.BuyEliteFightTimes:
				{
					BuyEliteFightTimesHandler(stream);
				}
				break;
		}
	}
	
	private void BuyEliteFightTimesHandler(System.IO.Stream stream)
	{
		Battle.HPBuyEliteFightTimesRet proto = ProtoBuf.Serializer.Deserialize<Battle.HPBuyEliteFightTimesRet>(stream);
		// The reply's remaining and bought elite counts both overwrite the values in the player
		// model.
		playerInfoModel.UpdateEliteTimes(proto.eliteFightTimes,proto.eliteFightBuyTimes);
	}
	
	/// <summary>
	/// 处理boss扫荡
	/// </summary>
	/// <param name='stream'>
	/// Stream.
	/// </param>
	private void SweepBossHandler(System.IO.Stream stream)
	{
		Battle.HPBossWipeRet proto = ProtoBuf.Serializer.Deserialize<Battle.HPBossWipeRet>(stream);
		// The decoded reply itself becomes the notification body, and ShowSweepBossResult casts it
		// back to HPBossWipeRet.
		SendNotification(ShowSweepBossResult.NAME, proto);
	}
	
	/// <summary>
	/// 处理购买boss挑战次数
	/// </summary>
	/// <param name="stream"></param>
	private void BuyBossFightTimesHandler(System.IO.Stream stream)
	{
		Battle.HPBuyBossFightTimesRet proto = ProtoBuf.Serializer.Deserialize<Battle.HPBuyBossFightTimesRet>(stream);
		playerInfoModel.UpdateBossFightTimes(proto.bossFightTimes);
		playerInfoModel.UpdateBossFightBuyTimes(proto.bossFightBuyTimes);
	}
	
	/// <summary>
	/// 处理快速战斗
	/// </summary>
	/// <param name="stream"></param>
	private void QuickBattleResultHandler(System.IO.Stream stream)
	{
		Battle.HPFastBattleRet proto = ProtoBuf.Serializer.Deserialize<Battle.HPFastBattleRet>(stream);
		
		// A missing reply or result shows no panel at all; the offline handler below follows the
		// same rule.
		if (proto != null && proto.result != null)
		{
			Params param = new Params();
			param.Set("title", "快速战斗结果");
			param.Set( "text", ParseOfflineResult(proto.result) );
			SendNotification(ShowBattleResult.NAME, param);
		}
	}
	
	/// <summary>
	/// 处理离线战斗
	/// </summary>
	/// <param name="stream"></param>
	private void OfflineBattleResultHandler(System.IO.Stream stream)
	{
		Battle.HPOfflineAccount proto = ProtoBuf.Serializer.Deserialize<Battle.HPOfflineAccount>(stream);
		
		if (proto != null && proto.result != null)
		{
			Params param = new Params();
			param.Set("title", "离线战斗报告");
			param.Set( "text", ParseOfflineResult(proto.result) );
			SendNotification(ShowBattleResult.NAME, param);
		}
	}
	
	/// <summary>
	/// Builds the report text. The map name comes from mapData looked up by result.mapId, and the
	/// total is wins plus losses: 7 wins and 3 losses give "10". useTime is formatted by DateUtil
	/// as hours, minutes and seconds.
	/// </summary>
	private string ParseOfflineResult(Battle.OfflineResult result)
	{
		string text = string.Empty;
		
		mapData data = dataManager.GetData<mapData>(result.mapId);
		
		string totalNum = (result.winTimes + result.loseTimes).ToString();
		
		string costTime = DateUtil.FormatHourAndMinAndSecCN(result.useTime);
		
		// The nine-value template that includes the level change is used only when both levels are
		// non-zero; otherwise the seven-value template leaves them out. The argument order must
		// match each template's placeholders.
		if (result.fromLevel != 0 && result.upToLevel != 0)
		{
			text = battleActionParser.GetFightLogConfigText(send_activeoffilne,new string[]{
				costTime,
				data.name,
				totalNum,
				result.winTimes.ToString(),
				result.loseTimes.ToString(),
				result.award.exp.ToString(),
				result.fromLevel.ToString(),
				result.upToLevel.ToString(),
				result.award.coin.ToString()
			});
			
		}else
		{
			text = battleActionParser.GetFightLogConfigText(baginfo_info4,new string[]{
				costTime,
				data.name,
				totalNum,
				result.winTimes.ToString(),
				result.loseTimes.ToString(),
				result.award.exp.ToString(),
				result.award.coin.ToString()
			});
		}
		
		
		
		// returnType holds the template key for the current drop line and is shared by the
		// equipment and treasure loops.
		int returnType = 0;
		if (result.award.drop != null)
		{
			foreach (Battle.DropAward.Equip equip in result.award.drop.equip)
			{
				// Each equipment quality from 1 to 5 picks its own template, and the line is
				// filled with that equipment's count.
				switch (equip.quality)
				{
				case 1:
					returnType = outline_equipinfo7;
					break;
				case 2:
					returnType = outline_equipinfo9;
					break;
				case 3:
					returnType = outline_equipinfo5;
					break;
				case 4:
					returnType = outline_equipinfo6;
					break;
				case 5:
					returnType = outline_equipinfo1;
					break;
				}

				
				text = text + battleActionParser.GetFightLogConfigText(returnType,new string[]{equip.count.ToString()})+"\n";
				
				// A positive sellCoin adds a second line for the same equipment, showing the coin
				// amount.
				if (equip.sellCoin > 0)
				{
					text = text +	battleActionParser.GetFightLogConfigText(outline_equipinfo8,new string[]{equip.sellCoin.ToString()})+"\n";
				}
			}
			
			
			foreach (Battle.DropAward.Treasure treassure in result.award.drop.treasure)
			{
				string itemName = string.Empty;
				
				// Names are joined with no separator. For example, a type-30000 item named A with
				// count 2, followed by a type-10000 property named B with count 5, gives "A*25B".
				// Other item types add nothing to the name.
				foreach (Battle.DropAward.Item item in treassure.item)
				{
					if (item.itemType == 30000) {
						
						itemData fighterdata = dataManager.GetData<itemData>(item.itemId);
						
						itemName = itemName + fighterdata.name+"*"+item.itemCount.ToString();
						
					} else if (item.itemType == 10000) {
						
						UserPropertyData propertydata = dataManager.GetData<UserPropertyData>(item.itemId);
						
						itemName = itemName + item.itemCount.ToString() + propertydata.name;
						
					}
				}
				
				// Treasure state 2 picks one set of template keys and any other state picks a
				// second set; within each set, itemId 40001, 40002 and 40003 each has its own key.
				if(treassure.state == 2)
				{
					if (treassure.itemId == 40001) {
						returnType = outline_equipinfo13;
					} else if (treassure.itemId == 40002) {
						returnType = outline_equipinfo12;
					} else if (treassure.itemId == 40003) {
						returnType = outline_equipinfo14;
					}
				}else
				{
					if (treassure.itemId == 40001) {
						returnType = outline_equipinfo3;
					} else if (treassure.itemId == 40002) {
						returnType = outline_equipinfo2;
					} else if (treassure.itemId == 40003) {
						returnType = outline_equipinfo4;
					}
				}
				
				text = text +battleActionParser.GetFightLogConfigText(returnType,new string[]{itemName})+"\n";				
			}
		}else
		{
			// When there is no drop at all, a fixed line with no parameters ends the text, and no
			// newline follows it.
			text += battleActionParser.GetFightLogConfigText(outline_equipinfo10,new string[]{});
		}
		
		return text;
	}
}
