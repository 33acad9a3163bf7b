using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>The main screen, with the shop tab (8) clicked; the open request is checked.</summary>
	static Transform OpenShop()
	{
		Transform manager = World.Start();
		RoleModel roles = ModelManager.Instance.GetModel<RoleModel>();
		// RoleModel keeps its roles across facts, so the main role is added only once while its
		// level is set every time.
		if (roles.mainRole == null)
		{
			roles.AddRoleInfo(new Player.RoleInfo { roleId = 1, type = 1, name = "玩家", prof = 1001 });
		}
		roles.mainRole.level = 10;
		PlayerBasicInfoModel player = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
		player.coin = 5000;
		player.gold = 800;
		player.vipLevel = 2;
		GameObject main = AssetManager.GetInstances().GetGameObject("UI/MainContain", true);
		main.transform.parent = manager;
		main.GetComponent<MainContain>().show();
		Frame.Tick();
		Shop.OPShopInfo open = World.Next<Shop.OPShopInfo>(10001, () => World.Click(main.transform.Find("MainContain/FootMenu/buttons/Tab8").gameObject));
		Assert.Equal(1, open.type);
		return main.GetComponentInChildren<ShopUIContent>().transform;
	}

	static Shop.ShopItemInfo Item(int id, int itemId, int itemType, int discount)
	{
		// itemType / 10000 picks the buy type: 30001 gives 3, so buyType 1; 40001 gives 4, so
		// buyType 2. Price is 100 + id, so Item(11, ...) costs 111.
		return new Shop.ShopItemInfo { id = id, itemId = itemId, itemType = itemType, itemCount = 5, buyType = itemType / 10000 == 3 ? 1 : 2, buyPrice = 100 + id, buyDiscont = discount };
	}

	static void ReceiveShop(int refreshCount, params Shop.ShopItemInfo[] items)
	{
		Shop.OPShopInfoRet ret = new Shop.OPShopInfoRet { refreshCount = refreshCount };
		ret.shopItems.AddRange(items);
		World.Receive((int)Command.ShopInfoRet, ret);
	}

	static string Sprite(Transform t, string path)
	{
		return t.Find(path).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void ShopInfoFillsCellsAndCoinFrameFillsCoinTab()
	{
		Transform shop = OpenShop();
		// Discounts 50, 80 and 10 each get their own badge sprite; buyType 1 shows the icon_01
		// price icon and buyType 2 shows icon_02.
		ReceiveShop(3, Item(11, 30002, 30001, 50), Item(12, 41002, 40001, 80), Item(13, 30001, 30001, 10));

		Assert.Equal(3, ModelManager.Instance.GetModel<ShopModel>().refreshCount);
		Assert.Equal("等级：10", World.Text(shop, "Up/RoleLv"));
		Assert.Equal("VIP 2", World.Text(shop, "Up/VIPLv"));
		Assert.Equal("800", World.Text(shop, "Up/ZuanShi"));
		Transform grid = shop.Find("middle/ShopBuy/ScrollView/Grid");
		Transform item = grid.Find("0"), equip = grid.Find("1");
		Assert.Equal("[00ff00]一级宝石", World.Text(item, "Name"));
		Assert.Equal("icon_02", Sprite(item, "Icon"));
		Assert.Equal("img_37", Sprite(item, "IconBorder"));
		Assert.Equal("x5", World.Text(item, "ItemCount"));
		Assert.Equal("icon_01", Sprite(item, "PriceIcon"));
		Assert.Equal("111", World.Text(item, "Price"));
		Assert.Equal("img_209", Sprite(item, "DiscountIcon"));
		Assert.Equal("[009cff]青锋剑", World.Text(equip, "Name"));
		Assert.Equal("Lv10", World.Text(equip, "ItemLv"));
		// An equipment cell shows its level and leaves the count label empty.
		Assert.Equal("", World.Text(equip, "ItemCount"));
		Assert.Equal("icon_02", Sprite(equip, "PriceIcon"));
		Assert.Equal("img_208", Sprite(equip, "DiscountIcon"));
		Assert.Equal("img_210", Sprite(grid.Find("2"), "DiscountIcon"));

		// A shorter list reuses the first cell and hides the rest; discount 100 clears the badge.
		ReceiveShop(3, Item(14, 30001, 30001, 100));
		Assert.Equal("[ffffff]强化石碎片", World.Text(item, "Name"));
		Assert.Equal("", Sprite(item, "DiscountIcon"));
		Assert.True(item.gameObject.activeSelf);
		Assert.False(equip.gameObject.activeSelf);
		Assert.False(grid.Find("2").gameObject.activeSelf);
		// Cells are kept and hidden, not destroyed, so the grid still has three children.
		Assert.Equal(3, grid.childCount);

		// The coin tab: its request, then the reply fills it and swaps the menus.
		Shop.OPBuyCoin ask = World.Next<Shop.OPBuyCoin>(10003, () => World.Click(shop.Find("GoldBuyButton").gameObject));
		Assert.Equal(1, ask.type);
		World.Receive((int)Command.BuyCoinRet, new Shop.OPBuyCoinRet { coin = 12000, canBuyNums = 4, coinNums = 1, coinPrice = 20 });
		Assert.Equal("今日剩余购买次数：[00ffff]4", World.Text(shop, "middle/buyGold/CoinNums"));
		Assert.Equal("可获得银两：12000", World.Text(shop, "middle/buyGold/Coin"));
		Assert.Equal("花费元宝：20", World.Text(shop, "middle/buyGold/CoinPrice"));
		// The daily limit text comes from the VIP level set in OpenShop.
		Assert.Equal("VIP2每日可购买15次", World.Text(shop, "middle/buyGold/CanBuyNums"));
		Assert.True(shop.Find("down/buyGold").gameObject.activeSelf);
		Assert.False(shop.Find("middle/ShopBuy").gameObject.activeSelf);
		// The buy-one button sends the same request with type 2.
		Assert.Equal(2, World.Next<Shop.OPBuyCoin>(10003, () => World.Click(shop.Find("down/buyGold/BuyOneButton").gameObject)).type);
	}

	[Fact]
	public void CellBuySendsShopIdAndRefreshConfirmSendsType4()
	{
		Transform shop = OpenShop();
		ReceiveShop(12, Item(21, 30002, 30001, 100), Item(22, 41002, 40001, 100));

		Shop.OPShopInfo buy = World.Next<Shop.OPShopInfo>(10001, () => World.Click(shop.Find("middle/ShopBuy/ScrollView/Grid/1/BuyButton").gameObject));
		Assert.Equal(2, buy.type);
		// The buy sends the cell's shop id 22 as a string, not the item id 41002.
		Assert.Equal("22", buy.itemId);

		// Twelve refreshes are charged as the tenth (the cost table's last entry).
		World.Click(shop.Find("down/ShopBuy/RefreshButton").gameObject);
		GameObject tip = GameObject.Find("/UI Root/Manager/TipPanel(Clone)");
		Assert.Equal("是否花费500元宝刷新商店？", World.Text(tip.transform, "Text"));
		// Confirming the refresh tip sends type 4.
		Assert.Equal(4, World.Next<Shop.OPShopInfo>(10001, () => World.Click(tip.transform.Find("OK Button").gameObject)).type);
	}

	[Fact]
	public void CellDetailShowsEquipAttributesOrItemText()
	{
		Transform shop = OpenShop();
		ReceiveShop(0, Item(31, 30002, 30001, 100), Item(32, 41004, 40001, 100), Item(33, 41002, 40001, 100));
		Transform grid = shop.Find("middle/ShopBuy/ScrollView/Grid");

		// Clicking an icon toggles its detail; the equipment detail lists name, part, damage and
		// the random-attribute lines.
		World.Click(grid.Find("2/Icon").gameObject);
		Transform tip = grid.Find("2/Instrustion");
		Assert.True(tip.gameObject.activeSelf);
		string text = World.Text(tip, "Label");
		Assert.StartsWith("[009cff]青锋剑★\n[ffffff]武器\n[ffffff]伤害：30 - 50\n[ffff00]购买后产生2条随机属性\n[ffff00]星标装备生成的属性更好\n", text);
		Assert.Equal(new Vector3(-200, 40, 0), tip.localPosition);
		World.Click(grid.Find("2/Icon").gameObject);
		Assert.False(tip.gameObject.activeSelf);

		World.Click(grid.Find("1/Icon").gameObject);
		Assert.StartsWith("[ffffff]布衣\n[ffffff]衣服\n[ffffff]防御 +15\n[ffff00]购买后产生0条随机属性\n\n", World.Text(grid, "1/Instrustion/Label"));
		// The detail's position depends on the cell, so cell 1's differs from cell 2's.
		Assert.NotEqual(new Vector3(-200, 40, 0), grid.Find("1/Instrustion").localPosition);

		// An item that is not equipment shows its name and a description only.
		World.Click(grid.Find("0/Icon").gameObject);
		Assert.Equal("[00ff00]一级宝石\n[ffffff]可镶嵌在装备上，可升级。", World.Text(grid, "0/Instrustion/Label"));
	}

	static Transform OpenRecharge(int vipLevel, int recharge)
	{
		World.Start();
		PlayerBasicInfoModel player = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
		player.vipLevel = vipLevel;
		player.recharge = recharge;
		Transform pop = null;
		// VIP level and recharge are set before the pop so the popup reads them; the pop is kept
		// inside the action that World.Next waits on.
		World.Next<Recharge.HPFetchShopList>(11001, () => pop = UIManager.Instance.PopUI(AssetManager.GetInstances().GetGameObject("UI/Pop/RechargeUIContent")).transform);
		return pop;
	}

	static void ReceiveRecharge()
	{
		Recharge.HPShopListSync list = new Recharge.HPShopListSync();
		list.shopItems.Add(new Recharge.ShopItem { productId = "gold60.pack", productType = 0, productPrice = 6, gold = 60, ratio = 2 });
		list.shopItems.Add(new Recharge.ShopItem { productId = "gold300", productType = 0, productPrice = 30, gold = 300 });
		list.shopItems.Add(new Recharge.ShopItem { productId = "card.month.30", productType = 1, productPrice = 25, gold = 300, ratio = 1 });
		World.Receive((int)ProtoDef.SubRecharge.SC_HP_SHOP_LIST_SYNC, list);
	}

	[Fact]
	public void ShopListFillsRechargeItems()
	{
		// The first item, with ratio 2, shows the first-charge sprite; the second has none, and
		// the month card shows a name and icon but no badge despite its ratio.
		Transform pop = OpenRecharge(0, 0);
		ReceiveRecharge();

		Transform grid = pop.Find("Container/ScrollView/Grid");
		Assert.Equal(3, grid.childCount);
		Assert.Equal("60", World.Text(grid, "0/Name"));
		Assert.Equal("￥6", World.Text(grid, "0/Price"));
		Assert.Equal("icon_23", Sprite(grid, "0/Icon"));
		Assert.Equal("img_175", Sprite(grid, "0/ShouChong"));
		Assert.Equal("", Sprite(grid, "1/ShouChong"));
		Assert.Equal("月卡", World.Text(grid, "2/Name"));
		Assert.Equal("icon_01a", Sprite(grid, "2/Icon"));
		Assert.Equal("", Sprite(grid, "2/ShouChong"));
		// The scroll view draws one depth above the popup's panel.
		Assert.Equal(pop.GetComponent<UIPanel>().depth + 1, pop.Find("Container/ScrollView").GetComponent<UIPanel>().depth);
	}

	[Fact]
	public void VipProgressAndItemOrderReachesBillingUnpaid()
	{
		Transform pop = OpenRecharge(3, 300);
		// At VIP 3 with 300 recharged, the label asks for 200 more for VIP4 and the bar is at 0.6.
		Assert.Equal("再充值[ffab00]200元宝[ffffff]即可成为[ffab00]VIP4", World.Text(pop, "Container/contents/VIPLabel1"));
		Assert.Equal("VIP3", World.Text(pop, "Container/contents/VIPLabel2"));
		Assert.Equal("VIP4", World.Text(pop, "Container/contents/VIPLabel3"));
		Assert.Equal(0.6f, pop.Find("Container/contents/progressBar").localScale.x, 3);

		// Signed in at the account server, the player orders the month card.
		World.Account();
		TGameSDK.TokenNode["openid"] = "shopper";
		TGameSDK.SessionId = "";
		SDKUtility.Instance.tokenForm();
		// The token request returns before the session is set, so frames tick until it is.
		World.Until(() => TGameSDK.SessionId != "");
		ReceiveRecharge();
		int orders = TGameSDK.Orders.Count;
		World.Click(pop.Find("Container/ScrollView/Grid/2/Icon").gameObject);
		World.Until(() => TGameSDK.Orders.Count > orders);
		// The order's product_id is "card" while the list's productId is "card.month.30", and
		// account_id is the signed-in account.
		SimpleJSON.JSONNode order = SimpleJSON.JSONNode.Parse(TGameSDK.Orders[orders]);
		Assert.Equal("card", order["product_id"].Value);
		Assert.Equal("1", order["nums"].Value);
		Assert.Equal(TGameSDK.AccountId, order["account_id"].Value);
		// Recharge stays at 300 because the order is not paid.
		Assert.Equal(300, ModelManager.Instance.GetModel<PlayerBasicInfoModel>().recharge);

		// At VIP 15 the label shows the maximum-level text and the bar is full.
		pop = OpenRecharge(15, 150000);
		Assert.Equal("VIP等级已达到最大等级", World.Text(pop, "Container/contents/VIPLabel1"));
		Assert.Equal("VIP15", World.Text(pop, "Container/contents/VIPLabel3"));
		Assert.Equal(1f, pop.Find("Container/contents/progressBar").localScale.x);
	}
}
