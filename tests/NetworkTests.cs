using System.IO;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	static void Send(string name, params object[] keyValues)
	{
		Params p = new Params();
		for (int i = 0; i < keyValues.Length; i += 2)
		{
			p.Set((string)keyValues[i], keyValues[i + 1]);
		}
		ApplicationFacade.GetInstance().SendNotification(name, p);
	}

	[Fact]
	public void RequestBattleSendsRequestAndHidesMap()
	{
		Transform view = World.BattleView();
		ApplicationFacade.GetInstance().SendNotification("ShowMap");
		Assert.True(view.Find("Map").gameObject.activeSelf);
		Assert.False(view.Find("Content").gameObject.activeSelf);

		Send(RequestBattle.NAME, "battleType", 3, "battleArgs", 1301);

		World.Until(() => World.Sent<Battle.HPBattleRequest>((int)Command.BattleSet).battleArgs == 1301);
		Assert.Equal(3, World.Sent<Battle.HPBattleRequest>((int)Command.BattleSet).battleType);
		Assert.False(view.Find("Map").gameObject.activeSelf);
		Assert.True(view.Find("Content").gameObject.activeSelf);
	}

	[Fact]
	public void SendChatMessageReachesServer()
	{
		World.Start();
		Send(SendChatMessage.NAME, "chatType", 2, "message", "同盟集合");

		World.Until(() => World.Sent<Chat.HPSendChat>((int)Command.ChatSend).chatMsg == "同盟集合");
		Assert.Equal(2, World.Sent<Chat.HPSendChat>((int)Command.ChatSend).chatType);
	}

	[Fact]
	public void SweepBossSendsMapId()
	{
		World.Start();
		Send(SweepBoss.NAME, "mapId", 2107);

		World.Until(() => World.Sent<Battle.HPBossWipe>((int)Command.BossSweepBoss).mapId == 2107);
	}

	[Fact]
	public void BuyEliteFightTimesBuysOne()
	{
		World.Start();
		Battle.HPBuyEliteFightTimes buy = World.Next<Battle.HPBuyEliteFightTimes>((int)Command.BuyEliteFightTimes,
			() => ApplicationFacade.GetInstance().SendNotification(BuyEliteFightTimes.NAME));
		Assert.Equal(1, buy.times);
	}

	static T RoundTrip<T>(T message, int size)
	{
		MemoryStream s = new MemoryStream();
		ProtoBuf.Serializer.Serialize(s, message);
		Assert.Equal(size, s.Length);
		s.Position = 0;
		return ProtoBuf.Serializer.Deserialize<T>(s);
	}

	[Fact]
	public void ActivityOptionalFieldsAbsentAndSet()
	{
		World.Start();
		// Absent: nothing written, defaults read back (version reads 1), Specified stays false.
		Activity.HPWeekCardInfo info = RoundTrip(new Activity.HPWeekCardInfo(), 0);
		Assert.Equal(1, info.version);
		Assert.False(info.versionSpecified);
		Activity.HPExpeditionArmoryInfo armory = RoundTrip(new Activity.HPExpeditionArmoryInfo(), 0);
		Assert.Equal(1, armory.version);
		Assert.False(armory.versionSpecified);
		Activity.HPWeekCardReward reward = RoundTrip(new Activity.HPWeekCardReward(), 0);
		Assert.Equal(0, reward.isYest);
		Assert.False(reward.isYestSpecified);
		// Required fields are written even at 0; optional ones only when specified.
		Activity.HPRegisterCycleRet cycle = RoundTrip(new Activity.HPRegisterCycleRet(), 2);
		Assert.False(cycle.ratioSpecified);
		Activity.HPRebateInfoRet rebate = RoundTrip(new Activity.HPRebateInfoRet(), 6);
		Assert.False(rebate.leftDaysSpecified || rebate.receiveAwardSpecified);
		Activity.HPWeekCardInfoRet card = RoundTrip(new Activity.HPWeekCardInfoRet(), 10);
		Assert.False(card.isNeedYestRewardSpecified);
		Assert.Empty(card.productId);

		// Set, including an explicit 0 and a switched-on Specified that keeps the getter's value.
		info = new Activity.HPWeekCardInfo();
		info.versionSpecified = true;
		info = RoundTrip(info, 2);
		Assert.True(info.versionSpecified);
		Assert.Equal(1, info.version);
		armory = new Activity.HPExpeditionArmoryInfo();
		armory.version = 7;
		Assert.Equal(7, RoundTrip(armory, 2).version);
		reward = new Activity.HPWeekCardReward();
		reward.isYest = 0;
		Assert.True(RoundTrip(reward, 2).isYestSpecified);
		cycle = new Activity.HPRegisterCycleRet();
		cycle.registerSpaceDays = 30;
		cycle.ratio = 150;
		cycle = RoundTrip(cycle, 5);
		Assert.Equal(30, cycle.registerSpaceDays);
		Assert.Equal(150, cycle.ratio);
		rebate = new Activity.HPRebateInfoRet();
		rebate.leftDays = 3;
		rebate.receiveAward = 1;
		rebate = RoundTrip(rebate, 10);
		Assert.Equal(3, rebate.leftDays);
		Assert.Equal(1, rebate.receiveAward);
		card = new Activity.HPWeekCardInfoRet();
		card.isNeedYestReward = 1;
		card.productId.Add(101);
		card.productId.Add(102);
		card = RoundTrip(card, 16);
		Assert.True(card.isNeedYestRewardSpecified);
		Assert.Equal(new[] { 101, 102 }, card.productId);

		// Switching Specified off drops the value again.
		rebate.leftDaysSpecified = false;
		Assert.Equal(0, rebate.leftDays);
		Activity.HPExpeditionArmoryInfoRet stages = new Activity.HPExpeditionArmoryInfoRet();
		stages.curStage = 2;
		stages.expeditionArmoryStage.Add(new Activity.ExpeditionArmoryStage());
		stages = RoundTrip(stages, 14);
		Assert.Single(stages.expeditionArmoryStage);
		Assert.Equal(2, stages.curStage);
	}
}
