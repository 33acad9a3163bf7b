/*
 * Tests skill storage, the skill-carry picker, gem level-up, the ToolUse pop-up by item type, and
 * award, tooltip and halo items. Skill frames go through World.Receive into SkillModel, and picker
 * results are read from the HPSkillCarry frame that World.Next captures during a click. The item
 * tests open pop-ups through World.Pop, then check labels, slider values, notices, the loading
 * marker and which views end up under the manager node. Some tests add skills straight into the
 * shared SkillModel with AddSkill, and its bag keys take the form "s" + bag number + role id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

public class ItemTests
{
	static Skill.SkillInfo AddSkill(int id, int itemId, int roleId)
	{
		Skill.SkillInfo s = new Skill.SkillInfo { id = id, itemId = itemId, roleId = roleId };
		// The skill is added to the shared model directly, without a sync frame.
		ModelManager.Instance.GetModel<SkillModel>().addSkill(s);
		return s;
	}

	[Fact]
	public void SkillSyncFillsSkillModel()
	{
		World.Start();
		Skill.HPSkillInfoSync sync = new Skill.HPSkillInfoSync();
		sync.skillInfos.Add(new Skill.SkillInfo { id = 7101, itemId = 101, roleId = 701 });
		sync.skillInfos.Add(new Skill.SkillInfo { id = 7102, itemId = 102, roleId = 701 });
		World.Receive((int)Command.SkillInfoSync, sync);

		SkillModel model = ModelManager.Instance.GetModel<SkillModel>();
		// Skills for one role come back in the order the sync listed them.
		Assert.Equal(new[] { 101, 102 }, model.getSkilsByRoleId(701).ConvertAll(s => s.itemId));
		Assert.Equal(102, model.getSkillById(7102).itemId);
	}

	[Fact]
	public void SkillBagFrameStoresBagsAndRefreshesRole()
	{
		World.Start();
		bool refreshed = false;
		Action<KBaseEvent<string, KEventArgs>> heard = e => refreshed = true;
		ModelManager.Instance.kDispatcher.AddEventListener(RoleModel.REFRESH_ROLE, heard);
		Skill.HPSkillInfo bags = new Skill.HPSkillInfo { roleId = 105 };
		bags.skillId1.Add(1);
		bags.skillId2.AddRange(new[] { 2, 3 });
		World.Receive((int)Command.SkillInfo, bags);
		// The listener is removed right after the receive, so no later dispatch on the shared
		// dispatcher can set this test's flag.
		ModelManager.Instance.kDispatcher.RemoveEventListener(RoleModel.REFRESH_ROLE, heard);

		SkillModel model = ModelManager.Instance.GetModel<SkillModel>();
		// Bag lists are keyed as "s", then the bag number, then the role id, so role 105's first
		// bag is "s1105". A bag absent from the frame is stored empty.
		Assert.Equal(new[] { 1 }, model.getSkillsByRoleId("s1105"));
		Assert.Equal(new[] { 2, 3 }, model.getSkillsByRoleId("s2105"));
		Assert.Empty(model.getSkillsByRoleId("s3105"));
		Assert.True(refreshed);
	}

	/// <summary>
	/// The keys skillnum, skiltype and hasopennum are read by the pop-up as the carry count, the
	/// bag number and the open count. A null role leaves the pop-up to the main role set on
	/// RoleModel.
	/// </summary>
	static GameObject OpenChangeSkill(int num, int type, int open, Player.RoleInfo role = null)
	{
		Params p = new Params();
		p.Set("skillnum", num);
		p.Set("skiltype", type);
		p.Set("hasopennum", open);
		p.Set("ROLEINFO", role);
		return UIManager.Instance.PopUI(AssetManager.GetInstances().GetGameObject("UI/Pop/ChangeSkillUIContent"), p);
	}

	static SkillItem Cell(GameObject pop, int i)
	{
		// Grid cells are found by their index as a name.
		return pop.transform.Find("Container/ScrollView/Grid/" + i).GetComponent<SkillItem>();
	}

	[Fact]
	public void ChangeSkillPicksWithinLimitAndSaves()
	{
		World.Start();
		SkillModel skills = ModelManager.Instance.GetModel<SkillModel>();
		Player.RoleInfo main = new Player.RoleInfo { roleId = 801, type = 1, prof = 1001, level = 10 };
		ModelManager.Instance.GetModel<RoleModel>().mainRole = main;
		int a = AddSkill(8101, 101, 801).id, b = AddSkill(8102, 102, 801).id;
		AddSkill(8103, 103, 801);
		skills.updataRoleSkill("s1801", new List<int> { a });
		skills.updataRoleSkill("s2801", new List<int>());
		skills.updataRoleSkill("s3801", new List<int> { a });

		GameObject pop = OpenChangeSkill(2, 1, 1);
		Assert.Equal("人物等级10，可携带1个技能", World.Text(pop.transform, "Container/Desc"));
		// Cell 0 starts checked because skill a is already in bag 1.
		Assert.True(Cell(pop, 0).changeToggle);
		World.Click(Cell(pop, 1).gameObject);
		World.Click(Cell(pop, 2).gameObject);
		Assert.True(Cell(pop, 1).changeToggle);
		// With a carry count of 2, cell 1 joins cell 0, and cell 2 is refused.
		Assert.False(Cell(pop, 2).changeToggle);
		Skill.HPSkillCarry carry = World.Next<Skill.HPSkillCarry>(4001, () => World.Click(pop.transform.Find("SaveButton").gameObject));
		Assert.Equal(new[] { a, b }, carry.skillId);
		Assert.Equal(801, carry.roleId);
		Assert.Equal(1, carry.skillBagId);
		// Saving sends the chosen ids, the main role's id and the bag number, then closes the
		// pop-up.
		Assert.Null(GameObject.Find("/UI Root/Manager/ChangeSkillUIContent(Clone)"));

		pop = OpenChangeSkill(2, 3, 1);
		World.Click(Cell(pop, 0).gameObject);
		carry = World.Next<Skill.HPSkillCarry>(4001, () => World.Click(pop.transform.Find("SaveButton").gameObject));
		// Bag 3 held only skill a, and unchecking it sends a single 0 instead of an empty list.
		Assert.Equal(new[] { 0 }, carry.skillId);
		Assert.Equal(3, carry.skillBagId);

		NoticeManager.Instance.notices.Clear();
		OpenChangeSkill(2, 2, 0);
		// An open count of 0 blocks the pop-up and raises only this notice.
		Assert.Equal(new[] { "5级开启更换技能！" }, NoticeManager.Instance.notices);
		Assert.Null(GameObject.Find("/UI Root/Manager/ChangeSkillUIContent(Clone)"));

		// A mercenary: bag 1, its star level walked down to the nearest row, later skills locked.
		Player.RoleInfo merc = new Player.RoleInfo { roleId = 802, type = 2, prof = 1002, starLevel = 4 };
		AddSkill(8201, 201, 802);
		skills.updataRoleSkill("s1802", new List<int>());
		pop = OpenChangeSkill(2, 1, 0, merc);
		Assert.Equal("佣兵4星，可携带2个技能", World.Text(pop.transform, "Container/Desc"));
		World.Click(Cell(pop, 1).gameObject);
		Assert.False(Cell(pop, 1).changeToggle);
		Assert.Equal("[808080]冰封 LV5[-]", World.Text(Cell(pop, 1).transform, "Label"));
		World.Click(pop.transform.Find("CloseButton").gameObject);
	}

	[Fact]
	public void GemLevelUpShowsCostsSendsAndAnswers()
	{
		World.Start();
		ModelManager.Instance.GetModel<PlayerBasicInfoModel>().coin = 1200;
		ItemModel items = ModelManager.Instance.GetModel<ItemModel>();
		items.itemInfos.Clear();
		items.itemInfos.Add(new Item.ItemInfo { id = 1, itemId = 30001, count = 2 });
		items.itemInfos.Add(new Item.ItemInfo { id = 2, itemId = 30001, count = 1 });
		Item.ItemInfo gem = new Item.ItemInfo { id = 3, itemId = 30002, count = 1, exp = 30 };
		GameObject pop = World.Pop(UIManager.POP_Path[UIManager.PopName.GemLevelUp], "itemInfo", gem);

		Assert.Equal("30/100", World.Text(pop.transform, "cost/expLevelInfo"));
		// Two fragments are needed against 2 + 1 = 3 held across both bag entries, and 500 coins
		// against the 1200 set above.
		Assert.Equal("银两500(当前拥有：1200)\n强化石碎片 2个(当前拥有3)", World.Text(pop.transform, "cost/costInfo"));
		// 30 experience out of 100 gives the slider 0.3.
		Assert.Equal(0.3f, pop.transform.Find("cost/Silder").GetComponent<UISlider>().value, 3);
		ItemOpr.HPItemUse use = World.Next<ItemOpr.HPItemUse>((int)Command.ItemUse, () => World.Click(pop.transform.Find("LevelUpButton").gameObject));
		Assert.Equal(30002, use.itemId);
		Assert.Equal(1, use.itemCount);

		// The reply: the two fragments of entry 1 used, the gem's new experience.
		NoticeManager.Instance.notices.Clear();
		Assert.Contains("ItemOprCommand", LoadingMCManager.Instance.loadings);
		ItemOpr.HPItemUseRet ret = new ItemOpr.HPItemUseRet { levelUpSuccess = true, levelUpItemId = 30002 };
		ret.items.Add(new Item.ItemInfo { id = 1, itemId = 30001, count = 0 });
		ret.items.Add(new Item.ItemInfo { id = 3, itemId = 30002, count = 1, exp = 60 });
		World.Receive((int)Command.ItemUseRet, ret);
		Assert.Equal("60/100", World.Text(pop.transform, "cost/expLevelInfo"));
		// The reply sets entry 1 to 0, leaving only entry 2's single fragment, so the held count
		// reads 1.
		Assert.Equal("银两500(当前拥有：1200)\n强化石碎片 2个(当前拥有1)", World.Text(pop.transform, "cost/costInfo"));
		Assert.DoesNotContain("ItemOprCommand", LoadingMCManager.Instance.loadings);
		World.Receive((int)Command.ItemUseRet, new ItemOpr.HPItemUseRet { levelUpSuccess = false });
		Assert.Equal(new[] { "宝石升级成功", "宝石升级失败" }, NoticeManager.Instance.notices);

		UIManager.Instance.HidePop(pop, true);
		ModelManager.Instance.kDispatcher.Dispach(ItemModel.LEVEL_UP_FAIL);
		// Once the pop-up is hidden, a dispatched failure adds no notice, so the count stays at
		// the two from the replies.
		Assert.Equal(2, NoticeManager.Instance.notices.Count);
	}

	static GameObject ToolUse(int itemId, int count = 1)
	{
		return World.Pop("UI/Pop/ToolUse", "itemInfo", new Item.ItemInfo { id = 9, itemId = itemId, count = count });
	}

	static ItemOpr.HPItemUse Press(GameObject pop, string button)
	{
		// Captures the request sent by the click and checks that the pop-up has hidden itself.
		ItemOpr.HPItemUse use = World.Next<ItemOpr.HPItemUse>((int)Command.ItemUse, () => World.Click(pop.transform.Find(button).gameObject));
		Assert.False(pop.activeSelf);
		return use;
	}

	[Fact]
	public void ToolUseActsByItemType()
	{
		Transform manager = World.Start();
		GameObject pop = ToolUse(30001, 20);
		Assert.Equal("合成", World.Text(pop.transform, "bt_submit/Label"));
		Assert.False(pop.transform.Find("bt_cancel").gameObject.activeSelf);
		// 30001 has no second button, and with 20 held its submit uses 10.
		Assert.Equal(10, Press(pop, "bt_submit").itemCount);
		Assert.Equal(1, Press(ToolUse(30004), "bt_submit").itemCount);

		pop = ToolUse(30005, 20);
		Assert.Equal("打开十个", World.Text(pop.transform, "bt_cancel/Label"));
		// With 20 held the second button opens ten. With 17 it opens all 17, and submit still
		// opens one.
		Assert.Equal(10, Press(pop, "bt_cancel").itemCount);
		pop = ToolUse(30007, 17);
		Assert.Equal("打开全部", World.Text(pop.transform, "bt_cancel/Label"));
		Assert.Equal(17, Press(pop, "bt_cancel").itemCount);
		ItemOpr.HPItemUse one = Press(ToolUse(30007, 17), "bt_submit");
		Assert.Equal(30007, one.itemId);
		Assert.Equal(1, one.itemCount);

		// 30002 goes to the gem pop-up, whose experience starts at 0 because this item sets none.
		World.Click(ToolUse(30002).transform.Find("bt_submit").gameObject);
		GameObject gem = manager.Find("GemLevelUp(Clone)").gameObject;
		Assert.Equal("0/100", World.Text(gem.transform, "cost/expLevelInfo"));
		UIManager.Instance.HidePop(gem, true);
		World.Click(ToolUse(30008).transform.Find("bt_submit").gameObject);
		World.Click(ToolUse(30006).transform.Find("bt_submit").gameObject);
		World.Click(ToolUse(30006).transform.Find("bt_cancel").gameObject);
		// Each of the three clicks above leaves one of these views under the manager.
		foreach (string name in new[] { "BookSynthesisView", "RecycleToolView", "ExchangeWordView" })
			Assert.NotNull(manager.Find(name + "(Clone)"));

		pop = ToolUse(10017);
		// This item sends its own frame, with id 1 and count 1, instead of HPItemUse.
		Activity.HPExpeditionArmoryItemUse give = World.Next<Activity.HPExpeditionArmoryItemUse>((int)Command.ExpeditionArmoryItemUse, () => World.Click(pop.transform.Find("bt_submit").gameObject));
		Assert.Equal(1, give.id);
		Assert.Equal(1, give.count);
		// Unity's overloaded equality makes a destroyed object compare equal to null, and that is
		// checked here instead of Assert.Null.
		Assert.True(pop == null);
	}

	[Fact]
	public void AwardItemFrameAndTooltipHaloItemNameAndIcon()
	{
		World.Start();
		GameObject award = AssetManager.GetInstances().GetGameObject("UI/Item/EliteBossAwardItem", true);
		EliteBossAwardItem item = award.GetComponent<EliteBossAwardItem>();
		item.SetData(new EliteBossAwardVO { id = 30005, name = "青铜宝箱", icon = "icon/icon_05.png", quality = 3, toolTipText = "打开可获得随机道具。" });
		// The second SetData replaces the first, so only its frame, name and icon may show.
		item.SetData(new EliteBossAwardVO { id = 30007, name = "白银宝箱", icon = "icon/icon_07.png", quality = 5, toolTipText = "打开可获得随机道具。" });
		Transform frames = award.transform.Find("equidps_kuang");
		Assert.False(frames.Find("blue").gameObject.activeSelf);
		Assert.True(frames.Find("orenge").gameObject.activeSelf);
		Assert.Equal("白银宝箱", World.Text(award.transform, "Label"));
		// The sprite name is the icon path without its folder and extension.
		Assert.Equal("icon_07", award.transform.Find("item_pic/item_icon").GetComponent<UISprite>().spriteName);

		World.Click(award);
		ToolTip tip = award.GetComponentInChildren<ToolTip>();
		Assert.Equal("打开可获得随机道具。", tip.GetComponent<UILabel>().text);
		// The click shows the tooltip 70 units below the item.
		Assert.Equal(-70f, tip.transform.localPosition.y);

		// The halo item is filled from ringData entry 2, which gives its name and ring sprite.
		GameObject halo = World.Pop("UI/Item/HaloItem", "PROTO_VO", DataManager.Instance.GetData<ringData>(2));
		Assert.Equal("寒冰光环", World.Text(halo.transform, "Name"));
		Assert.Equal("ring_02", halo.transform.Find("Icon").GetComponent<UISprite>().spriteName);
	}
}
