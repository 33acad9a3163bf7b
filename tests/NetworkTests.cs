using System.IO;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	/// <summary>
	/// Takes alternating key and value arguments, so Send(name, "mapId", 2107) sets one key.
	/// </summary>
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
		// ShowMap shows the map and hides the battle content; the battle request must turn both
		// back.
		ApplicationFacade.GetInstance().SendNotification("ShowMap");
		Assert.True(view.Find("Map").gameObject.activeSelf);
		Assert.False(view.Find("Content").gameObject.activeSelf);

		Send(RequestBattle.NAME, "battleType", 3, "battleArgs", 1301);

		// The request may reach the server only after some frames, so the check is repeated until
		// the sent args match.
		World.Until(() => World.Sent<Battle.HPBattleRequest>((int)Command.BattleSet).battleArgs == 1301);
		Assert.Equal(3, World.Sent<Battle.HPBattleRequest>((int)Command.BattleSet).battleType);
		Assert.False(view.Find("Map").gameObject.activeSelf);
		Assert.True(view.Find("Content").gameObject.activeSelf);
	}

	[Fact]
	public void SweepBossSendsMapId()
	{
		World.Start();
		// World.Next counts earlier frames with the opcode before the send, so only the frame this
		// notification causes is decoded.
		Battle.HPBossWipe wipe = World.Next<Battle.HPBossWipe>((int)Command.BossSweepBoss, () => Send(SweepBoss.NAME, "mapId", 2107));
		Assert.Equal(2107, wipe.mapId);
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
		// The length is checked before decoding, and the position is reset because serializing
		// leaves it at the end.
		MemoryStream s = new MemoryStream();
		ProtoBuf.Serializer.NonGeneric.Serialize(s, message);
		Assert.Equal(size, s.Length);
		s.Position = 0;
		return ProtoBuf.Serializer.Deserialize<T>(s);
	}

	[Fact]
	public void ActivityMessagesEncodeAndDecode()
	{
		// An optional field absent: only the required one is written, and it reads 0; then set.
		Activity.HPRegisterCycleRet cycle = new Activity.HPRegisterCycleRet();
		cycle.registerSpaceDays = 30;
		// Two bytes are one tag byte and one byte for 30; ratio 150 is above 127, so it takes a
		// tag and two varint bytes, making 5.
		Assert.Equal(0, RoundTrip(cycle, 2).ratio);
		cycle.ratio = 150;
		cycle = RoundTrip(cycle, 5);
		Assert.Equal(30, cycle.registerSpaceDays);
		Assert.Equal(150, cycle.ratio);

		// A repeated field.
		Activity.HPWeekCardInfoRet card = new Activity.HPWeekCardInfoRet();
		card.productId.Add(101);
		card.productId.Add(102);
		Assert.Equal(new[] { 101, 102 }, RoundTrip(card, 14).productId);
	}
}
