/*
 * Checks the battle screens and models by sending messages in and reading results back. Each test
 * feeds World.Receive a Command number and its message object, or sends a notification through
 * ApplicationFacade. It then reads labels, text lists, active flags and model fields. Requests the
 * game sends out are read back with World.Sent. The helpers below find nodes by slash paths
 * through Transform.Find, so a wrong path fails with a NullReferenceException rather than a failed
 * assert. Expected texts are the exact strings the views write, colour tags such as [00ff00]...[-]
 * included.
 */
using System.Collections.Generic;
using Battle;
using UnityEngine;
using Xunit;

public class BattleTests
{

	/// <summary>
	/// Whether the node at the path is itself set active (activeSelf, parents not counted); a path
	/// that is not there throws a NullReferenceException.
	/// </summary>
	static bool On(Transform t, string path)
	{
		return t.Find(path).gameObject.activeSelf;
	}

	static void Send(string name, object body = null)
	{
		ApplicationFacade.GetInstance().SendNotification(name, body);
	}

	/// <summary>
	/// The loop keeps overwriting found, so this is the last child of the first UIRoot that carries
	/// a BattleResultPanel, or null once none is left; the tests check for null to see that a panel
	/// has closed.
	/// </summary>
	static Transform Panel()
	{
		Transform found = null;
		foreach (Transform t in UIRoot.list[0].transform)
			if (t.GetComponent<BattleResultPanel>() != null) found = t;
		return found;
	}

	/// <summary>
	/// The lines held by the UITextList at the path; the tests compare the whole list with the
	/// expected array.
	/// </summary>
	static List<string> Lines(Transform t, string path)
	{
		return t.Find(path).GetComponent<UITextList>().lines;
	}

	[Fact]
	public void BattleInfoFastReportsAddOthersReplace()
	{
		World.Start();
		BattleModel model = ModelManager.Instance.GetModel<BattleModel>();
		model.ClearBattleInfoList();
		// A type 1 info added straight to the model stays when a type 4 arrives, giving [1, 4],
		// while the type 2 message below clears the list and leaves only [2].
		model.AddBattleInfo(new BattleInfo { battleType = 1 });
		World.Receive((int)Command.BattleInfo, new BattleInfo { battleType = 4 });
		Assert.Equal(new[] { 1, 4 }, model.battleInfoList.ConvertAll(i => i.battleType));
		World.Receive((int)Command.BattleInfo, new BattleInfo { battleType = 2 });
		Assert.Equal(new[] { 2 }, model.battleInfoList.ConvertAll(i => i.battleType));
	}

	[Fact]
	public void QuickAndOfflineResultsOpenTheResultPanel()
	{
		World.Start();
		DropAward drop = new DropAward();
		drop.equip.Add(new DropAward.Equip { quality = 3, count = 2, sellCoin = 150 });
		DropAward.Treasure silver = new DropAward.Treasure { itemId = 40002, state = 2 };
		silver.item.Add(new DropAward.Item { itemType = 30000, itemId = 30002, itemCount = 3 });
		DropAward.Treasure copper = new DropAward.Treasure { itemId = 40001, state = 1 };
		copper.item.Add(new DropAward.Item { itemType = 10000, itemId = 10001, itemCount = 100 });
		drop.treasure.Add(silver);
		drop.treasure.Add(copper);
		// The 3725 seconds of useTime read as 1 hour 2 minutes 5 seconds (3600 + 120 + 5), and 7
		// wins plus 3 losses give the 10 fights in the expected line.
		OfflineResult result = new OfflineResult { mapId = 2, winTimes = 7, loseTimes = 3, useTime = 3725,
			award = new Award { exp = 500, coin = 800, drop = drop } };
		World.Receive((int)Command.FastBattle, new HPFastBattleRet { result = result });

		Assert.Equal("快速战斗结果", World.Text(Panel(), "Title/Label"));
		Assert.Equal(new[] { "离线1小时2分5秒，在落霞镇战斗10场，胜7场，负3场，获得经验500，银两800。\n"
			+ "获得蓝色装备2件\n自动出售装备获得银两150\n银宝箱已自动开启，获得一级宝石*3\n获得铜宝箱，内含100银两\n" },
			Lines(Panel(), "Text Background"));

		// With 60 seconds and no drop, the report shows 0 hours 1 minute 0 seconds, adds the
		// level-up part because upToLevel is set, and ends with the line that no item was won.
		result = new OfflineResult { mapId = 1, winTimes = 2, useTime = 60, fromLevel = 3, upToLevel = 4,
			award = new Award { exp = 90, coin = 40 } };
		World.Receive((int)Command.OfflineAccount, new HPOfflineAccount { result = result });
		Assert.Equal("离线战斗报告", World.Text(Panel(), "Title/Label"));
		Assert.Equal(new[] { "离线0小时1分0秒，在青石村战斗2场，胜2场，负0场，获得经验90，等级由3级升至4级，获得银两40。\n本次没有获得任何物品" },
			Lines(Panel(), "Text Background"));
	}

	[Fact]
	public void SweepResultAndBoughtTimes()
	{
		World.Start();
		Award award = new Award { exp = 100, coin = 200 };
		// Only fromLevel is set here, so the line has no level part; the second message adds
		// upToLevel 4, and the level change from 3 to 4 then appears between the exp and coin
		// parts.
		World.Receive((int)Command.BossSweep, new HPBossWipeRet { award = award, fromLevel = 3 });
		Assert.Equal(new[] { "扫荡完成，获得经验100，银两200" }, Lines(Panel(), "Text Background"));
		World.Receive((int)Command.BossSweep, new HPBossWipeRet { award = award, fromLevel = 3, upToLevel = 4 });
		Assert.Equal(new[] { "扫荡完成，获得经验100，等级由3级升至4级，获得银两200" }, Lines(Panel(), "Text Background"));

		PlayerBasicInfoModel player = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
		// The two buy replies write their counts into PlayerBasicInfoModel, checked in the order
		// boss times, boss buys, elite times, elite buys.
		World.Receive((int)Command.BossSharesBuy, new HPBuyBossFightTimesRet { bossFightTimes = 3, bossFightBuyTimes = 2 });
		World.Receive((int)Command.BuyEliteFightTimes, new HPBuyEliteFightTimesRet { eliteFightTimes = 5, eliteFightBuyTimes = 1 });
		Assert.Equal(new[] { 3, 2, 5, 1 }, new[] { player.bossFightTimes, player.bossFightBuyTimes, player.eliteFightTimes, player.eliteFightBuyTimes });
	}

	[Fact]
	public void StatisticsFillTheStatLabelsAndTheHint()
	{
		Transform view = World.BattleView();
		Transform stat = view.Find("Battle Stat");
		RoleModel roles = ModelManager.Instance.GetModel<RoleModel>();
		roles.mainRole = new Player.RoleInfo { level = 12, exp = 900 };
		object active = null;
		// Keeps the active flag of the latest BattleHintShow event, so each assert below sees what
		// the most recent sync dispatched.
		ModelManager.Instance.kDispatcher.AddEventListener(MainContain.BattleHintShow, e => active = e.data.data["active"]);

		World.Receive((int)Command.MapStatisticsSync, new HPMapStatisticsSync { fightTimes = 120, winRate = 95, averageTime = 30,
			expRate = 1000, expRatio = 2, equipRate = 12, equipRatio = 3, coinRate = 500, coinRatio = 2 });
		Assert.Equal("战斗次数：120/小时\n战斗胜率：95%\n经验获得：[00ff00]1000/小时 x 2[-]", World.Text(stat, "Labels/Label A"));
		Assert.Equal("平均战斗时长：30秒\n　　装备掉率：12% x 3\n　　银两获得：[00ff00]500/小时 x 2[-]", World.Text(stat, "Labels/Label B"));
		// 13500 exp at 1000 per hour times ratio 2, that is 2000 per hour, takes 6.75 hours, which
		// is shown as 6 hours 45 minutes.
		Assert.Equal("[ff00ff]人物升级至LV13还需要13500经验，约需要6小时45分[-]", World.Text(stat, "Labels/Label C"));
		Assert.True(On(view, "Content/Tip Button"));
		Assert.Equal(true, active);

		// At level 90 the third label is empty, the tip button hides and the hint event carries
		// false; with no ratios given, the rates show without an x part and the unset equip rate
		// shows as 0%.
		roles.mainRole = new Player.RoleInfo { level = 90 };
		World.Receive((int)Command.MapStatisticsSync, new HPMapStatisticsSync { winRate = 94, expRate = 1000 });
		Assert.EndsWith("经验获得：[00ff00]1000/小时[-]", World.Text(stat, "Labels/Label A"));
		Assert.EndsWith("装备掉率：0%\n　　银两获得：[00ff00]0/小时[-]", World.Text(stat, "Labels/Label B"));
		Assert.Equal("", World.Text(stat, "Labels/Label C"));
		Assert.False(On(view, "Content/Tip Button"));
		Assert.Equal(false, active);
	}

	[Fact]
	public void NextBattleShowsTheChallengeTip()
	{
		Transform tip = World.BattleView().Find("Content/Tip Label");
		World.Receive((int)Command.BattleNextInfo, new HPBattleNextInfo { battleType = 2, name = "黑风寨主" });
		Assert.True(tip.gameObject.activeSelf);
		Assert.Equal("向黑风寨主发起挑战！", tip.GetComponent<UILabel>().text);
		World.Receive((int)Command.BattleNextInfo, new HPBattleNextInfo { battleType = 5 });
		Assert.Equal("向精英副本发起挑战！", tip.GetComponent<UILabel>().text);
		// A type 4 message leaves the label as it was, so the text from the type 5 message is
		// still shown.
		World.Receive((int)Command.BattleNextInfo, new HPBattleNextInfo { battleType = 4, name = "山贼" });
		Assert.Equal("向精英副本发起挑战！", tip.GetComponent<UILabel>().text);
	}

	[Fact]
	public void QuickBattlePanelFightsBuysOrAlerts()
	{
		Transform manager = World.Start();
		PlayerBasicInfoModel player = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
		player.curMapId = 3;
		player.fastFightTimes = 1;
		// With one fast fight left, the request goes out at once with the current map, 3.
		Send(ShowQuickBattlePanel.NAME);
		Assert.Equal(3, World.Sent<HPFastBattle>((int)Command.FastBattle).mapId);

		player.curMapId = 2;
		player.fastFightTimes = 0;
		player.vipLevel = 11;
		player.fastFightBuyTimes = 12;
		// With no fights left, a buy tip opens instead: at VIP 11 with 12 buys used it offers one
		// more for 150, and OK sends FastBuyBattle for map 2 and closes the tip.
		Send(ShowQuickBattlePanel.NAME);
		Transform tip = manager.Find("TipPanel(Clone)");
		Assert.Equal("购买快速战斗", World.Text(tip, "Title"));
		Assert.Equal("是否花费150元宝购买一次快速战斗？(VIP11今日还可购买1次)", World.Text(tip, "Text"));
		World.Click(tip.Find("OK Button").gameObject);
		Assert.Equal(2, World.Sent<HPFastBattle>((int)Command.FastBuyBattle).mapId);
		Assert.Null(manager.Find("TipPanel(Clone)"));

		// At 13 buys the tip only says the buys are used up, and its Cancel button is hidden.
		player.fastFightBuyTimes = 13;
		Send(ShowQuickBattlePanel.NAME);
		tip = manager.Find("TipPanel(Clone)");
		Assert.Equal("今日快速战斗购买次数已用完", World.Text(tip, "Text"));
		Assert.False(On(tip, "Cancel Button"));
	}

	[Fact]
	public void BattleResultPanelClosesOnOKAndClose()
	{
		World.Start();
		Params param = new Params();
		param.Set("title", "战斗结果");
		param.Set("text", "胜利");
		// The same params are sent once for each button, so each close path is tried on a new
		// panel and must leave none behind.
		foreach (string button in new[] { "Grid/OK Button", "Close Button" })
		{
			Send(ShowBattleResult.NAME, param);
			Transform panel = Panel();
			Assert.Equal("战斗结果", World.Text(panel, "Title/Label"));
			Assert.Equal(new[] { "胜利" }, Lines(panel, "Text Background"));
			World.Click(panel.Find(button).gameObject);
			Assert.Null(Panel());
		}
	}

	[Fact]
	public void BattleStatShowsAndHidesOnClick()
	{
		GameObject stat = World.BattleView().Find("Battle Stat").gameObject;
		// The stat panel starts hidden; the notification shows it and a click on the panel itself
		// hides it again.
		Assert.False(stat.activeSelf);
		Send(ShowBattleStat.NAME);
		Assert.True(stat.activeSelf);
		World.Click(stat);
		Assert.False(stat.activeSelf);
	}

	[Fact]
	public void BattleViewShowsIconsCharactersEffectsAndBanners()
	{
		Transform hud = World.BattleView().Find("HUD");
		BattleViewMediator mediator = (BattleViewMediator)ApplicationFacade.GetInstance().RetrieveMediator(BattleViewMediator.NAME);
		// For each battle type, the matching icon is on and the other two are off: 6 gives BOSS, 3
		// gives Arena and 1 gives VS. ResetCharacters runs before each one.
		foreach (int type in new[] { 6, 3, 1 })
		{
			mediator.ResetCharacters();
			Send("StartBattle", new BattleInfo { battleType = type });
			Assert.Equal(type == 6, On(hud, "VS Icon/BOSS"));
			Assert.Equal(type == 3, On(hud, "VS Icon/Arena"));
			Assert.Equal(type == 1, On(hud, "VS Icon/VS"));
		}

		BattleInfo info = new BattleInfo { battleType = 2 };
		info.character.Add(new BattleInfo.Character { pos = 1, itemId = 7, name = "山贼", level = 5, hp = 300 });
		info.character.Add(new BattleInfo.Character { pos = 2, itemId = 2, name = "法师", level = 6, hp = 400 });
		info.character.Add(new BattleInfo.Character { pos = 3, itemId = 8, name = "头目", level = 6, hp = 600 });
		BattleInfo.Action action = new BattleInfo.Action { type = 1, active = new BattleInfo.Person { pos = 2, hp = 400 } };
		action.active.buffInfo.Add(new BattleInfo.BuffInfo { buffId = 1, buffRound = 2 });
		action.active.buffInfo.Add(new BattleInfo.BuffInfo { buffId = 3, buffRound = 1 });
		action.passive.Add(new BattleInfo.Person { pos = 1, hp = 180, effect = new BattleInfo.Effect { effectType = 1, effectValue = 120 } });
		action.passive.Add(new BattleInfo.Person { pos = 3, hp = 600, effect = new BattleInfo.Effect { effectType = 1 } });
		info.action.Add(action);
		World.Receive((int)Command.BattleInfo, info);
		// The view is fed the first info held by the model, not the object built above.
		info = ModelManager.Instance.GetModel<BattleModel>().battleInfoList[0];

		// The log lists positions 1 and 3 followed by a blank line, while position 2 with itemId 2
		// sets the mercenary avatar to Heros/1002.
		mediator.ShowCharacters(info.character);
		Assert.Equal(new[] { "Lv5 山贼 生命300\nLv6 头目 生命600", " " }, Lines(hud.parent, "Content/Battle Log"));
		Assert.Equal("Heros/1002", hud.Find("Mercenary Info/Avatar").GetComponent<UITexture>().mainTexture.name);

		// Buff 1 for 2 rounds shows in the green part and buff 3 for 1 round in the red part. The
		// 120 damage to position 1 brings its bar to 180/300 and turns its Damage VFX on until
		// later frames hide it. Position 3, which has no effect value, gets an empty label.
		mediator.ShowActionEffect(info.action[0]);
		Assert.Equal("[00ff00]增益: 攻击提升2 [-][ff0000]减益: 中毒1 [-]", World.Text(hud, "Mercenary Info/Buff Label"));
		Assert.False(On(hud, "Mercenary Info/Damage VFX"));
		Assert.Equal("[ff0000]-120[-]", World.Text(hud, "Enemy Info 1/Effect Label"));
		Assert.Equal("180/300", World.Text(hud, "Enemy Info 1/HP Slider/Label"));
		Assert.Equal("", World.Text(hud, "Enemy Info 2/Effect Label"));
		GameObject vfx = hud.Find("Enemy Info 1/Damage VFX").gameObject;
		Assert.True(vfx.activeSelf);
		World.Until(() => !vfx.activeSelf);

		mediator.ShowWin();
		Assert.True(On(hud, "Win Text"));
		// Eleven ticks of the default 0.1 seconds move time on by 1.1 seconds, after which the win
		// text is hidden.
		for (int i = 0; i < 11; i++) Frame.Tick();
		Assert.False(On(hud, "Win Text"));
	}
}
