/*
 * Tests the godly-equipment pop-ups: extend, swallow and compound, plus mercenary baptize and the
 * role equipment slot. Each test sets up the shared models through Bag and Purse and opens a
 * screen with World.Pop. It then clicks slots and buttons and checks labels, picker contents,
 * notices and the request frames sent with their opcodes. Server replies are fed back through
 * World.Receive to check how each screen refreshes and clears the loading marker. Picker helpers
 * read the ChangeEquipContent grid under the UI manager, so they assume exactly one picker is
 * open.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EquipTests
{
	/// <summary>
	/// Builds an equip with an optional first and second bonus, each a bonus id plus a star level.
	/// Zero means the slot is absent.
	/// </summary>
	static Equip.EquipInfo E(long id, int equipId, int attr = 0, int star = 0, int attr2 = 0, int star2 = 0)
	{
		return new Equip.EquipInfo { id = id, equipId = equipId, godlyAttrId = attr, starLevel = star, godlyAttrId2 = attr2, starLevel2 = star2 };
	}

	/// <summary>
	/// Replaces the whole bag and empties worn equipment and notices, so LastNotice and the picker
	/// lists reflect only the current test's data.
	/// </summary>
	static void Bag(params Equip.EquipInfo[] equips)
	{
		EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
		model.equips = equips.ToList();
		model.roleEquips = new List<Equip.EquipInfo>();
		NoticeManager.Instance.notices.Clear();
	}

	static void Purse(long coin, int reputation)
	{
		PlayerBasicInfoModel player = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
		player.coin = coin;
		player.reputation = reputation;
	}

	static void Click(GameObject go, string path)
	{
		World.Click(go.transform.Find(path).gameObject);
	}

	static Equip.EquipInfo Slot(GameObject go, string path)
	{
		// Returns null for an empty slot, which the tests use to check that a slot was cleared.
		return go.transform.Find(path).GetComponent<BaseEquip>().GetEquipInfo();
	}

	/// <summary>The open picker's cells, in list order.</summary>
	static List<BeSelectEquip> Cells()
	{
		List<BeSelectEquip> cells = new List<BeSelectEquip>();
		foreach (Transform cell in GameObject.Find("/UI Root/Manager/ChangeEquipContent(Clone)/Grid").transform)
		{
			cells.Add(cell.GetComponent<BeSelectEquip>());
		}
		return cells;
	}

	/// <summary>Chooses the picker cell of this equip and presses OK.</summary>
	static void Pick(long id)
	{
		// Throws if the id is not among the cells, so a wrong picker listing fails at the pick
		// itself.
		World.Click(Cells().Find(c => c.GetEquipInfo().id == id).gameObject);
		World.Click(GameObject.Find("/UI Root/Manager/ChangeEquipContent(Clone)/OK Button"));
	}

	[Fact]
	public void ExtendPicksSourceShowsCostAndSends5007()
	{
		World.Start();
		Equip.EquipInfo receiver = E(1, 41002, 2, 2);
		Bag(receiver, E(2, 41003), E(3, 41001), E(4, 41001, 2, 1), E(5, 41004));
		Purse(5000, 0);
		GameObject screen = World.Pop("UI/Pop/GodlyExtendContent", "PROTO_VO", receiver);
		// With no source chosen, the cost shows as dashes beside the 5000 coins set by Purse.
		Assert.Equal("--(当前拥有：5000)", World.Text(screen.transform, "GoldLabel"));
		// a bag refresh before a source is chosen leaves the source slot empty
		World.Receive((int)Command.EquipExtendRet, new EquipOpr.HPEquipOprRet());
		// An empty extend reply arrives while no source is picked, and the slot must stay null
		// rather than gain an item.
		Assert.Null(Slot(screen, "content/BeExtendItem"));
		Click(screen, "ExtendButton");
		// Item 4 is godly and item 5 belongs to another part, so neither appears among the cells.
		Assert.Equal("没有选择被传承装备，不能传承！", World.LastNotice());

		Click(screen, "content/BeExtendItem");
		// non-godly items of the receiver's part, lowest quality first
		Assert.Equal(new long[] { 3, 2 }, Cells().Select(c => c.GetEquipInfo().id));
		Pick(2);
		Assert.Equal(2, Slot(screen, "content/BeExtendItem").id);
		// Picking source 2 turns the cost from dashes into 2000, while the held amount stays 5000.
		Assert.Equal("2000(当前拥有：5000)", World.Text(screen.transform, "GoldLabel"));
		Assert.Equal("攻击+3%", World.Text(screen.transform, "AttributeLabel"));

		Click(screen, "ExtendButton");
		// Opcode 5007 carries the receiver as equipId and the chosen source as extendedEquipId.
		EquipOpr.HPEquipExtend sent = World.Sent<EquipOpr.HPEquipExtend>(5007);
		Assert.Equal(1, sent.equipId);
		Assert.Equal(2, sent.extendedEquipId);
	}

	[Fact]
	public void SwallowAutoChoosesSixAndSendsFilledSlots()
	{
		World.Start();
		Equip.EquipInfo eater = E(10, 41007, 5, 3);
		eater.starExp = 30;
		// seven items with only the first bonus; the others have other bonus slots or none
		Bag(eater, E(11, 41002, 2, 1), E(12, 41001, 2, 2), E(13, 41004, 1, 1), E(14, 41003, 2, 1),
			E(15, 41006, 5, 1), E(16, 41005, 1, 1), E(17, 41008, 5, 1),
			E(20, 41001, 2, 1, 4, 1), E(21, 41001), E(22, 41001, 0, 0, 4, 1));
		Purse(500, 0);
		GameObject screen = World.Pop("UI/Pop/GodlySwallowContent", "PROTO_VO", eater);
		// 30 experience out of 400 gives the slider 30 / 400 = 0.075.
		Assert.Equal("30/400", World.Text(screen.transform, "GodlyExpbar1/GodlyExpLabel"));
		Assert.Equal(0.075f, screen.transform.Find("GodlyExpbar1/SliderBar").GetComponent<UISlider>().value, 3);

		Click(screen, "AutoChooseButton");
		long[] slots = Enumerable.Range(1, 6).Select(i => Slot(screen, "content/BeSwallowItem" + i).id).ToArray();
		// Seven single-bonus candidates compete for six slots, and item 11 is the one left out.
		Assert.Equal(new long[] { 12, 13, 15, 14, 16, 17 }, slots);
		// the cost counts the six in the slots, and a cleared slot leaves it
		Assert.Equal("7000(当前拥有：500)", World.Text(screen.transform, "content/CoinLabel"));

		Click(screen, "content/BeSwallowItem2");
		Assert.Null(Slot(screen, "content/BeSwallowItem2"));
		// Clearing slot 2 removes item 13, and the cost drops from 7000 to 6000.
		Assert.Equal("6000(当前拥有：500)", World.Text(screen.transform, "content/CoinLabel"));
		Click(screen, "SwallowButton");
		EquipOpr.HPEquipSwallow sent = World.Sent<EquipOpr.HPEquipSwallow>(5005);
		Assert.Equal(10, sent.equipId);
		// Only the five filled slots are sent; the empty slot adds no id.
		Assert.Equal(new long[] { 12, 15, 14, 16, 17 }, sent.swallowedEquipId);

		// an empty slot opens the picker with the filled ones chosen, at most six
		Click(screen, "content/BeSwallowItem2");
		Assert.Equal(new long[] { 12, 15, 14, 16, 17 }, Cells().Where(c => c.isSelected).Select(c => c.GetEquipInfo().id));
		// With five preselected, clicking the last cell (item 11) makes six. Picking item 13 then
		// cannot add a seventh, so 11 fills the sixth slot and 13 does not come back.
		World.Click(Cells().Last().gameObject);
		Pick(13);
		slots = Enumerable.Range(1, 6).Select(i => Slot(screen, "content/BeSwallowItem" + i).id).ToArray();
		Assert.Equal(new long[] { 12, 15, 14, 16, 17, 11 }, slots);
		// shown again, the slots are empty and so is the cost
		Params again = new Params();
		again.Set("PROTO_VO", eater);
		// Calling show again on the same component resets all slots even though the bag is
		// unchanged.
		screen.GetComponent<GodlySwallowContent>().show(again);
		Assert.Equal("--(当前拥有：500)", World.Text(screen.transform, "content/CoinLabel"));

		// The new bag has only a double-bonus item and a plain one, so auto-choose finds nothing
		// and the cost stays as dashes.
		Bag(eater, E(20, 41001, 2, 1, 4, 1), E(21, 41001));
		screen = World.Pop("UI/Pop/GodlySwallowContent", "PROTO_VO", eater);
		Click(screen, "AutoChooseButton");
		Assert.Equal("没有可选择的神兵装备", World.LastNotice());
		Assert.Equal("--(当前拥有：500)", World.Text(screen.transform, "content/CoinLabel"));
		Click(screen, "SwallowButton");
		Assert.Equal("请选择要吞噬的神兵装备", World.LastNotice());
	}

	[Fact]
	public void SwallowReplyShowsTheNewLevelEmptiesUsedSlotsAndEndsTheWait()
	{
		World.Start();
		Equip.EquipInfo eater = E(10, 41007, 5, 1);
		Bag(eater, E(11, 41002, 2, 1), E(12, 41001, 2, 2));
		GameObject screen = World.Pop("UI/Pop/GodlySwallowContent", "PROTO_VO", eater);
		Click(screen, "AutoChooseButton");
		Click(screen, "SwallowButton");
		// The swallow request leaves the shared loading marker in place until the reply arrives.
		Assert.Contains(EquipOprCommand.EQUIP_LOADINGNAME, LoadingMCManager.Instance.loadings);

		EquipOpr.HPEquipOprRet ret = new EquipOpr.HPEquipOprRet { equipInfo = E(10, 41007, 5, 2) };
		ret.equipInfo.starExp = 50;
		ret.removedEquipIds.AddRange(new long[] { 11, 12 });
		World.Receive((int)Command.EquipSwallowRet, ret);
		// The reply's equip sets the level label to LV2 and the experience to 50 out of the new
		// cap of 200.
		Assert.Equal("LV2", World.Text(screen.transform, "GodlyExpbar1/GodlyLevelLabel"));
		Assert.Equal("50/200", World.Text(screen.transform, "GodlyExpbar1/GodlyExpLabel"));
		// All six slots are emptied after the reply, not just the slots of the removed ids.
		Assert.All(Enumerable.Range(1, 6), i => Assert.Null(Slot(screen, "content/BeSwallowItem" + i)));
		Assert.DoesNotContain(EquipOprCommand.EQUIP_LOADINGNAME, LoadingMCManager.Instance.loadings);
	}

	[Fact]
	public void CompoundChecksCoinAndReputationThenSends5031()
	{
		World.Start();
		Equip.EquipInfo target = E(30, 41002, 2, 1);
		Bag(target, E(31, 41001, 2, 2), E(32, 41004, 1, 1), E(33, 41001, 2, 1, 4, 1), E(34, 41003));
		Purse(2000, 2500);
		GameObject screen = World.Pop("UI/Pop/GodlyCompoundContent", "TARGET", target);
		// a bag refresh while the second slot is empty keeps the target
		World.Receive((int)Command.EquipCompoundRet, new EquipOpr.HPEquipOprRet());
		// An empty compound reply while the second slot is empty must keep the target in its slot.
		Assert.Equal(30, Slot(screen, "content/CompoundItem").id);
		Click(screen, "CompoundButton");
		Assert.Equal("请选择要合成的装备", World.LastNotice());

		Click(screen, "content/BeCompoundItem");
		// godly items of the target's part and bonus slots
		Assert.Equal(new long[] { 31 }, Cells().Select(c => c.GetEquipInfo().id));
		Pick(31);
		// The preview shows both bonuses: the target's first bonus and the second one the chosen
		// item will add.
		Assert.Equal("攻击+1.5%\n暴击+1%", World.Text(screen.transform, "txt/AfterAttrLabel"));
		// the target slot offers the other slot's kind, without the item already there
		Click(screen, "content/CompoundItem");
		Assert.Equal(new long[] { 30 }, Cells().Select(c => c.GetEquipInfo().id));
		Pick(30);
		// 3000 coins needed against 2000 held is shown in red, while 2000 reputation against 2500
		// held is shown in green.
		Assert.Equal("[ff0000]3000(当前拥有：2000)", World.Text(screen.transform, "txt/CoinNumLabel"));
		Assert.Equal("[00ff00]2000(当前拥有：2500)", World.Text(screen.transform, "txt/RepuNumLabel"));
		Click(screen, "CompoundButton");
		// Coin is checked first: here reputation would pass, yet only the coin notice appears.
		Assert.Equal("银两不足", World.LastNotice());

		Purse(5000, 1999);
		Click(screen, "CompoundButton");
		Assert.Equal("声望不足", World.LastNotice());

		// Exactly 2000 reputation is enough, so the request with opcode 5031 goes out from item 31
		// into item 30.
		Purse(5000, 2000);
		Click(screen, "CompoundButton");
		EquipOpr.HPEquipCompound sent = World.Sent<EquipOpr.HPEquipCompound>(5031);
		Assert.Equal(31, sent.fromEquipId);
		Assert.Equal(30, sent.toEquipId);

		EquipOpr.HPEquipOprRet ret = new EquipOpr.HPEquipOprRet { equipInfo = E(30, 41002, 2, 1, 4, 1) };
		ret.removedEquipIds.Add(31);
		World.Receive((int)Command.EquipCompoundRet, ret);
		// the target now holds the second bonus
		Assert.Equal(4, Slot(screen, "content/CompoundItem").godlyAttrId2);
		Assert.Null(Slot(screen, "content/BeCompoundItem"));
		Assert.False(screen.transform.Find("txt").gameObject.activeSelf);
		Assert.DoesNotContain(EquipOprCommand.EQUIP_LOADINGNAME, LoadingMCManager.Instance.loadings);
	}

	[Fact]
	public void BaptizeRerollsConfirmsAndCancels()
	{
		World.Start();
		Player.RoleInfo role = new Player.RoleInfo { roleId = 7, itemId = 8, prof = 1002, level = 12, baseAttr = new Attribute.AttrInfo() };
		for (int i = 1; i <= 4; i++)
		{
			role.baseAttr.attribute.Add(new Attribute.Attr { attrId = i, attrValue = 100 });
		}
		ModelManager.Instance.GetModel<RoleModel>().AddRoleInfo(role);
		GameObject screen = World.Pop("UI/Pop/MercenaryBaptizeContent", "ROLEINFO", role);
		// Every base attribute starts at 100, which is the baseline the after-labels compare
		// against.
		Assert.Equal("6000", World.Text(screen.transform, "BaptizeBts/bt1/GoldLabel"));
		Assert.Equal("智力", World.Text(screen.transform, "middle_contant/RoleAttribute/txt/MainAttLabel"));
		for (int type = 1; type <= 4; type++)
		{
			Click(screen, "BaptizeBts/bt" + type);
			// Until waits for the last 6007 frame to carry this button's type before the role id
			// is checked.
			World.Until(() => World.Sent<RoleOpr.HPRoleBaptize>(6007).type == type);
			Assert.Equal(7, World.Sent<RoleOpr.HPRoleBaptize>(6007).roleId);
		}

		RoleOpr.HPRoleBaptizeRet ret = new RoleOpr.HPRoleBaptizeRet();
		ret.values.AddRange(new[] { 120, 90, 100, 100 });
		World.Receive((int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE, ret);
		string after = "middle_contant/AfterAttribute/txt/AttrLabel";
		// 120 against 100 is shown green with +20, and 90 is shown red with -10. An unchanged 100
		// is shown plain.
		Assert.Equal("[00ff00]120(+20)[-]", World.Text(screen.transform, after + 1));
		Assert.Equal("[ff0000]90(-10)[-]", World.Text(screen.transform, after + 2));
		Assert.Equal("100", World.Text(screen.transform, after + 3));
		Assert.True(screen.transform.Find("SureBts").gameObject.activeSelf);
		Assert.False(screen.transform.Find("BaptizeBts").gameObject.activeSelf);

		Click(screen, "SureBts/SureButton");
		// Confirming sends opcode 6009 for role 7. Only the reply restores the reroll buttons and
		// clears the after-labels.
		Assert.Equal(7, World.Sent<RoleOpr.HPRoleAttrReplace>(6009).roleId);
		World.Receive((int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE_REPLACE, new RoleOpr.HPRoleAttrReplace());
		Assert.True(screen.transform.Find("BaptizeBts").gameObject.activeSelf);
		Assert.Equal("", World.Text(screen.transform, after + 1));

		// The same reroll reply is received again to reach the confirm state, and cancel then
		// clears it without waiting for a reply.
		World.Receive((int)ProtoDef.SubRole.SC_HP_ROLE_BAPTIZE, ret);
		Click(screen, "SureBts/CancelButton");
		Assert.True(screen.transform.Find("BaptizeBts").gameObject.activeSelf);
		Assert.Equal("", World.Text(screen.transform, after + 2));
	}

	[Fact]
	public void RoleEquipItemOpensPickerOrEquipPopup()
	{
		Transform manager = World.Start();
		Player.RoleInfo role = new Player.RoleInfo { roleId = 1, prof = 1001 };
		Equip.EquipInfo worn = E(40, 41001);
		Bag(E(41, 41007), E(42, 41008), E(43, 41006), E(44, 41001));
		GameObject prefab = AssetManager.GetInstances().GetGameObject("UI/Item/RoleEquipItem");
		RoleEquipItem empty = NGUITools.AddChild(manager.gameObject, prefab).GetComponent<RoleEquipItem>();
		// The item's object name is set before InitItem, and the picker listing asserted below
		// depends on it.
		empty.name = "5";
		empty.InitItem(null, role);
		World.Click(empty.gameObject);
		// the bag's part-5 items of the role's profession
		Assert.Equal(new long[] { 41, 43 }, Cells().Select(c => c.GetEquipInfo().id));
		// An empty slot opens the picker only, not the equipment operation pop-up.
		Assert.Null(GameObject.Find("/UI Root/Manager/EquipOpContent(Clone)"));

		RoleEquipItem filled = NGUITools.AddChild(manager.gameObject, prefab).GetComponent<RoleEquipItem>();
		filled.name = "1";
		filled.InitItem(worn, role);
		GameObject effect = filled.transform.Find("new_mc").gameObject;
		// The new-item effect is turned on by hand so the click can be seen to turn it off.
		filled.UpdateNewEffect(true);
		Assert.True(effect.activeSelf);
		World.Click(filled.gameObject);
		Assert.NotNull(GameObject.Find("/UI Root/Manager/EquipOpContent(Clone)"));
		Assert.False(effect.activeSelf);
	}
}
