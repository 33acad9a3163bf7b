/*
 * Drives the main screen: Open adds a level-set main role and a bag, instantiates UI/MainContain
 * under the Manager, shows it and runs one frame. Facts then click foot-menu tabs or dispatch
 * model events and read the active flags of badges and content nodes through Node. EquipModel and
 * RoleModel live across facts, so Fill clears the bag before it refills it, and the badge fact
 * removes the roles it added.
 */
using System;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

/// <summary>
/// The main screen (the one the start opens), loaded and shown as example/ does, then clicked.
/// </summary>
public class MainScreenTests
{
	/// <summary>
	/// The screen opened by Open; Node resolves every path under it.
	/// </summary>
	MainContain main;

	// The main role and the bag, then the screen and its first frame (every tab's toggle starts).
	void Open(Transform manager, int level, params int[] bag)
	{
		Player.RoleInfo role = new Player.RoleInfo();
		role.roleId = 1;
		// Type 1 marks the main role; the badge fact adds mercenaries with type 2.
		role.type = 1;
		role.prof = 1001;
		role.level = level;
		ModelManager.Instance.GetModel<RoleModel>().AddRoleInfo(role);
		Fill(bag);
		GameObject go = AssetManager.GetInstances().GetGameObject("UI/MainContain", true);
		go.transform.parent = manager;
		main = go.GetComponent<MainContain>();
		main.show();
		// The first frame runs the start logic, which sets up every tab's toggle.
		Frame.Tick();
	}

	/// <summary>
	/// Clears both lists, then gives the items ids 1..n in order: Fill(41001, 41004) makes ids 1
	/// and 2, and Fill() leaves an empty bag.
	/// </summary>
	static void Fill(params int[] equipIds)
	{
		EquipModel em = ModelManager.Instance.GetModel<EquipModel>();
		em.equips.Clear();
		em.roleEquips.Clear();
		foreach (int equipId in equipIds)
		{
			Equip.EquipInfo e = new Equip.EquipInfo();
			e.id = em.equips.Count + 1;
			e.equipId = equipId;
			em.equips.Add(e);
		}
	}

	static void Dispatch(string name, KEventArgs args = null)
	{
		ModelManager.Instance.Dispach(name, args);
	}

	/// <summary>
	/// Paths are relative to the prefab's inner "MainContain" child.
	/// </summary>
	GameObject Node(string path)
	{
		return main.transform.Find("MainContain/" + path).gameObject;
	}

	[Fact]
	public void TabsBuildTheirContentOnceAndShowOnePanelAtATime()
	{
		Transform manager = World.Start();
		Open(manager, 10);
		// Before any click, tab 2's battle view is the content shown.
		Assert.True(Node("Content2/Battle View(Clone)").activeInHierarchy);

		// Returning to tab 8 must reuse its content rather than build a second copy, so each
		// content holds one child.
		World.Click(Node("FootMenu/buttons/Tab8"));
		World.Click(Node("FootMenu/buttons/Tab2"));
		World.Click(Node("FootMenu/buttons/Tab8"));

		Assert.Equal(1, Node("Content8").transform.childCount);
		Assert.Equal(1, Node("Content2").transform.childCount);
		// Of the fourteen contents and toggles, only tab 8's are on, and lastContent is the shop's
		// component.
		for (int i = 1; i <= 14; i++)
		{
			Assert.Equal(i == 8, Node("Content" + i).activeSelf);
			Assert.Equal(i == 8, Node("FootMenu/buttons/Tab" + i).GetComponent<UIToggle>().value);
		}
		Assert.Same(Node("Content8/Shop(Clone)").GetComponent<ShopUIContent>(), main.lastContent);
	}

	[Fact]
	public void NewEquipAndBagFullBadgesFollowEquipModelEvents()
	{
		Transform manager = World.Start();
		// The bag size of two is set before Open so the full check sees it.
		ModelManager.Instance.GetModel<PlayerBasicInfoModel>().equipBagSize = 2;
		Open(manager, 10);
		Player.RoleInfo mercenary = new Player.RoleInfo();
		mercenary.roleId = 2;
		mercenary.type = 2;
		mercenary.prof = 1002;
		// A second mercenary, checked last, with nothing new must not clear the first one's badge.
		Player.RoleInfo archer = new Player.RoleInfo { roleId = 3, type = 2, prof = 1003 };
		RoleModel rm = ModelManager.Instance.GetModel<RoleModel>();
		rm.AddRoleInfo(mercenary);
		rm.AddRoleInfo(archer);
		GameObject newEquip = Node("FootMenu/buttons/Tab3/new_mc");
		GameObject mercenaryNew = Node("Button6/new_mc");
		GameObject full = Node("FootMenu/buttons/Tab4/Full_mc");

		// Two items for the main role's profession fill the bag of two.
		Fill(41001, 41004);
		// Two items for the main role light only the equip tab badge; the full badge waits for its
		// own check.
		Dispatch(EquipModel.CHECK_NEWEQUIP);
		Assert.True(newEquip.activeSelf);
		Assert.False(mercenaryNew.activeSelf);
		Assert.False(full.activeSelf);
		Dispatch(EquipModel.CHECK_BAGFULL);
		Assert.True(full.activeSelf);

		// One item for the mercenary's profession.
		Fill(41005);
		// The update moves the badge from the equip tab to the mercenary button; the full badge
		// stays on, though the bag now holds one item, until the remove event clears it.
		Dispatch(EquipModel.NEWEQUIP_UPDATE);
		Assert.False(newEquip.activeSelf);
		Assert.True(mercenaryNew.activeSelf);
		Assert.True(full.activeSelf);
		Dispatch(EquipOprCommand.REMOVE_EQUIPS);
		Assert.False(full.activeSelf);
		// The mercenaries are removed so that later facts see only the main role.
		rm.roleInfos.Remove(mercenary);
		rm.roleInfos.Remove(archer);
	}

	[Fact]
	public void FightBadgeFollowsBattleHintShowWhileShown()
	{
		Transform manager = World.Start();
		Open(manager, 10);
		GameObject fight = Node("FootMenu/buttons/Tab2/new_mc");
		KEventArgs on = new KEventArgs();
		on.Set("active", true);
		KEventArgs off = new KEventArgs();
		off.Set("active", false);

		Dispatch(MainContain.BattleHintShow, on);
		Assert.True(fight.activeSelf);
		Dispatch(MainContain.BattleHintShow, off);
		Assert.False(fight.activeSelf);

		// Once hidden the screen no longer follows the event, so an "on" leaves the badge off.
		main.hide();
		Dispatch(MainContain.BattleHintShow, on);
		Assert.False(fight.activeSelf);
		main = null;
	}

	[Fact]
	public void SkillBadgeFromLevel5UntilTheFirstClickShowsTheIntro()
	{
		Transform manager = World.Start();
		PlayerPrefs.SetInt("FirstClickBattle", 1);
		// Zero marks the skill button as not yet clicked, so at level 5 the badge shows.
		PlayerPrefs.SetInt("FirstClickSkillButton", 0);
		Open(manager, 5);
		GameObject skill = Node("FootMenu/buttons/Tab5/new_mc");
		Assert.True(skill.activeSelf);

		// The first click hides the badge, stores 1 and pops the skill-intro tip.
		World.Click(Node("FootMenu/buttons/Tab5"));
		Assert.False(skill.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstClickSkillButton"));
		Assert.Equal("技能介绍", GameObject.Find("/UI Root/Manager/TipPanel(Clone)/Title").GetComponent<UILabel>().text);
		main.hide();

		// Below level 5 the badge stays hidden, even before the first click.
		manager = World.Start();
		PlayerPrefs.SetInt("FirstClickSkillButton", 0);
		Open(manager, 4);
		Assert.False(Node("FootMenu/buttons/Tab5/new_mc").activeSelf);
	}

	[Fact]
	public void MercenaryTabIsRefusedBelowLevel15WithTheNotice()
	{
		Transform manager = World.Start();
		Open(manager, 14);
		NoticeManager.Instance.notices.Clear();

		// Below level 15 the click adds only the level notice and leaves tab 2 shown.
		World.Click(Node("Button6"));
		Assert.Equal(new[] { "主角达到15级开启佣兵" }, NoticeManager.Instance.notices);
		Assert.False(Node("Content6").activeSelf);
		Assert.True(Node("Content2").activeSelf);

		// Raising the level in place lets the second click open the content once, with no new
		// notice.
		ModelManager.Instance.GetModel<RoleModel>().mainRole.level = 15;
		World.Click(Node("Button6"));
		Assert.True(Node("Content6").activeSelf);
		Assert.Equal(1, Node("Content6").transform.childCount);
		Assert.False(Node("Content2").activeSelf);
		Assert.Single(NoticeManager.Instance.notices);
	}

	[Fact]
	public void ChangeSceneWithShowChatViewOpensTheChat()
	{
		Transform manager = World.Start();
		Open(manager, 10);
		GameObject chat = Node("Content2/Battle View(Clone)/Chat");
		World.Click(Node("FootMenu/buttons/Tab8"));
		Params body = new Params();
		body.Set("ID", 2);

		// ID 2 brings back tab 2 and hides tab 8, but the chat stays closed without ShowChatView.
		ApplicationFacade.GetInstance().SendNotification("ChangeScene", body);
		Assert.True(Node("Content2").activeSelf);
		Assert.False(Node("Content8").activeSelf);
		Assert.False(chat.activeSelf);

		World.Click(Node("FootMenu/buttons/Tab8"));
		// The body still holds ID 2; adding ShowChatView also opens the chat.
		body.Set("ShowChatView", true);
		ApplicationFacade.GetInstance().SendNotification("ChangeScene", body);
		Assert.True(Node("Content2").activeSelf);
		Assert.True(chat.activeSelf);
	}

	[Fact]
	public void GuideStep2HandShowsForALowLevelMainRoleWithAPart5EquipAndItsClickEndsTheStep()
	{
		Transform manager = World.Start();
		PlayerPrefs.SetInt("GuideStep1", 0);
		PlayerPrefs.SetInt("GuideStep2", 0);
		// At Open the badge is on for this bag, but the hand is not.
		Open(manager, 4, 41006);
		GameObject hand = Node("EquipHand");
		Assert.True(Node("FootMenu/buttons/Tab3/new_mc").activeSelf);
		Assert.False(hand.activeSelf);

		// The step is tried each time the new-equip badge turns on.
		ModelManager.Instance.GetModel<RoleModel>().mainRole.level = 3;
		// Emptying the bag turns the badge off, so the next check turns it on again and the step
		// is tried once more; 41001 does not bring the hand and 41006 does.
		Fill();
		Dispatch(EquipModel.CHECK_NEWEQUIP);
		Fill(41001);
		Dispatch(EquipModel.CHECK_NEWEQUIP);
		Assert.False(hand.activeSelf);
		Fill();
		Dispatch(EquipModel.CHECK_NEWEQUIP);
		Fill(41006);
		Dispatch(EquipModel.CHECK_NEWEQUIP);
		Assert.True(hand.activeSelf);

		// Clicking the equip tab hides the hand, records step 2 and opens tab 3.
		World.Click(Node("FootMenu/buttons/Tab3"));
		Assert.False(hand.activeSelf);
		Assert.Equal(1, GuideManager.Instance.HasStep(2));
		Assert.True(Node("Content3").activeSelf);
	}
}
