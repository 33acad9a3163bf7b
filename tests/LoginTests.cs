using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PureMVC.Interfaces;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class LoginTests
{
	// Signs a new platform user in at the account-server stand-in.
	static SDKUtility SignIn()
	{
		World.Account();
		// A fresh openid on every call makes each sign-in a new platform user, which is why the
		// server list in the second fact starts with no last login.
		TGameSDK.TokenNode["openid"] = "login" + Guid.NewGuid().ToString("N");
		SDKUtility.Instance.tokenForm();
		return SDKUtility.Instance;
	}

	// The scene's "3Droles": RolesModel with the six class models, hidden.
	static RolesModel SceneRoles()
	{
		GameObject go = new GameObject("3Droles");
		RolesModel roles = go.AddComponent<RolesModel>();
		roles.Roles = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Child i is named "Role" + (i + 1), so index i holds class i + 1; the class-pick fact
			// relies on this when it expects only Roles[pick - 1] active.
			roles.Roles[i] = new GameObject("Role" + (i + 1));
			roles.Roles[i].transform.parent = go.transform;
			// Every model starts hidden, so a pick that turns exactly one on can be seen.
			roles.Roles[i].SetActive(false);
		}
		return roles;
	}

	[Fact]
	public void AccountServerCallsReachTheirHandlers()
	{
		World.Start();
		World.Account();
		SDKUtility sdk = SDKUtility.Instance;
		// With the token node empty the request carries no user parameters, and the server's
		// answer comes back as the missing-or-malformed-parameter notice.
		TGameSDK.TokenNode.Clear();
		sdk.tokenForm();
		Assert.Equal("参数缺失或格式错误", World.LastNotice());
		// Emptying the session first makes the NotEqual below prove that this sign-in set it.
		TGameSDK.SessionId = "";
		SignIn();
		Assert.NotEqual("", TGameSDK.SessionId);

		// With the account server gone, the token and the server list requests tell the player.
		string url = TGameSDK.MainServerURL;
		// Starting a MainServer and stopping it at once leaves a URL that nothing listens on, so
		// both requests below fail to connect.
		MainServer gone = new MainServer();
		TGameSDK.MainServerURL = gone.Start(0);
		gone.Stop();
		try
		{
			sdk.tokenForm();
			Assert.Equal("网络异常，请稍后再试", World.LastNotice());
			// The token call left the same notice text, so clearing makes the next assertion
			// depend on serverListForm alone.
			NoticeManager.Instance.notices.Clear();
			sdk.serverListForm();
			Assert.Equal("网络异常，请稍后再试", World.LastNotice());

			// So does a reply that is no JSON, such as a proxy's error page.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener page = new HttpListener();
			// The assignment also points the SDK at this listener, and the outer finally puts the
			// real URL back.
			page.Prefixes.Add(TGameSDK.MainServerURL = "http://127.0.0.1:" + port + "/");
			page.Start();
			try
			{
				foreach (Action call in new Action[] { sdk.tokenForm, sdk.serverListForm })
				{
					// One request is awaited for each call and answered with an HTML body instead
					// of JSON.
					page.GetContextAsync().ContinueWith(t =>
					{
						byte[] html = Encoding.UTF8.GetBytes("<html>busy</html>");
						t.Result.Response.OutputStream.Write(html, 0, html.Length);
						t.Result.Response.Close();
					});
					// Cleared on each pass so the assertion cannot pass on the previous call's
					// notice.
					NoticeManager.Instance.notices.Clear();
					call();
					Assert.Equal("网络异常，请稍后再试", World.LastNotice());
				}
			}
			finally { page.Close(); }
		}
		finally { TGameSDK.MainServerURL = url; }

		// With the current version, noticeForm pops no tip panel.
		sdk.noticeForm();
		Assert.Null(GameObject.Find("/UI Root/Manager/TipPanel(Clone)"));
		string version = TGameSDK.Version;
		// An older client version makes noticeForm pop the update tip with no OK button; the real
		// version is restored even if the call throws.
		TGameSDK.Version = "0.9.0";
		try { sdk.noticeForm(); } finally { TGameSDK.Version = version; }
		TipPanel tip = GameObject.Find("/UI Root/Manager/TipPanel(Clone)").GetComponent<TipPanel>();
		Assert.Equal("发现新版本，请更新后再进入游戏。", tip.textLabel.text);
		Assert.False(tip.okButton.activeSelf);

		// The order is recorded in TGameSDK.Orders as JSON, so the last entry is parsed; its count
		// comes back as the string "3".
		sdk.orderForm(3, "gold60");
		JSONNode order = JSONNode.Parse(TGameSDK.Orders[TGameSDK.Orders.Count - 1]);
		Assert.Equal("gold60", order["product_id"].Value);
		Assert.Equal("3", order["nums"].Value);

		// Both flags are preset to the opposite of what configure writes, so the asserts prove the
		// values came from the reply.
		TGameSDK.IsAppstoreReview = true;
		TGameSDK.IsShareToFriend = false;
		sdk.configure();
		Assert.False(TGameSDK.IsAppstoreReview);
		Assert.True(TGameSDK.IsShareToFriend);

		KEventArgs cdkey = null, feedback = null;
		// Each listener keeps the event data of its call; they are removed in finally so that
		// later facts cannot write into these locals.
		Action<KBaseEvent<string, KEventArgs>> onCard = e => cdkey = e.data, onList = e => feedback = e.data;
		ModelManager.Instance.kDispatcher.AddEventListener(DailyGiftPanel.CDKey, onCard);
		ModelManager.Instance.kDispatcher.AddEventListener(SDKUtility.GM_FEEDBACKINFO, onList);
		try
		{
			// The captured data is read right after these calls return, with no waiting between.
			sdk.invitecard("INVITE0001");
			sdk.feedbackForm("登录后黑屏", "1");
			sdk.feedbackListForm();
		}
		finally
		{
			ModelManager.Instance.kDispatcher.RemoveEventListener(DailyGiftPanel.CDKey, onCard);
			ModelManager.Instance.kDispatcher.RemoveEventListener(SDKUtility.GM_FEEDBACKINFO, onList);
		}
		// The CD-key reward comes as an ArrayList of Hashtables; the first reward's itemId is
		// 1001.
		Hashtable reward = (Hashtable)((ArrayList)cdkey.Get("rewards"))[0];
		Assert.Equal(1001, Convert.ToInt32(reward["itemId"]));
		ArrayList list = (ArrayList)feedback.Get("feedbacklist");
		Assert.Equal("登录后黑屏", ((Hashtable)Assert.Single(list))["content"]);

		// A beta code goes to public/betacode, whose answer is not an order.
		int notices = NoticeManager.Instance.notices.Count, orders = TGameSDK.Orders.Count;
		// For an unknown code, neither the notice count nor the order count may change.
		sdk.betacodeForm("NOSUCHCODE");
		Assert.Equal(notices, NoticeManager.Instance.notices.Count);
		Assert.Equal(orders, TGameSDK.Orders.Count);
	}

	[Fact]
	public void ServerListShowsLastLoginAndChoosingAServerSelectsIt()
	{
		World.Start();
		string ip = PlayerPrefs.GetString("ServerIPKey");
		int port = PlayerPrefs.GetInt("ServerPortKey");
		string chosen = null;
		Action<KBaseEvent<string, KEventArgs>> onSelect = e => chosen = (string)e.data.Get("serverName");
		MessegeCenter.Instance.AddEventListener(LoginUIContent.SelectItem, onSelect);
		try
		{
			// With the Login panel shown, signing in opens the server list under Manager.
			UIManager.Instance.ShowPanel(UIManager.UIType.Login);
			SDKUtility sdk = SignIn();
			Transform list = GameObject.Find("/UI Root/Manager/ServerList(Clone)").transform;
			// A new user has no last login, so that section stays hidden; the full list has two
			// servers.
			Assert.False(list.Find("Container/lastLoginList").gameObject.activeSelf);
			Transform all = list.Find("Container/serverList/serverScroller/Grid");
			Assert.Equal(2, all.childCount);

			// Clicking the first server stores its IP, port, id 1 and name, sets AreaId, raises
			// SelectItem with the name and closes the list.
			World.Click(all.Cast<Transform>().First().gameObject);
			Assert.Equal("127.0.0.1", PlayerPrefs.GetString("ServerIPKey"));
			Assert.Equal(port, PlayerPrefs.GetInt("ServerPortKey"));
			Assert.Equal(1, PlayerPrefs.GetInt("ServerId"));
			Assert.Equal("青龙", PlayerPrefs.GetString("ServerNameKey"));
			Assert.Equal("1", TGameSDK.AreaId);
			Assert.Equal("青龙", chosen);
			Assert.Null(GameObject.Find("/UI Root/Manager/ServerList(Clone)"));

			// The new user is uploaded with the area, so the next list has it as last login.
			sdk.newUserForm();
			// The uploaded user info carries the chosen area as the string "1".
			Assert.Equal("1", JSONNode.Parse(TGameSDK.UserInfo)["area_id"].Value);
			// A second server list request now shows the last-login section, whose label adds a
			// suffix to the server name.
			sdk.serverListForm();
			list = GameObject.Find("/UI Root/Manager/ServerList(Clone)").transform;
			Assert.True(list.Find("Container/lastLoginList").gameObject.activeSelf);
			Transform recent = list.Find("Container/lastLoginList/serverScroller/Grid");
			Assert.Equal("青龙服", World.Text(Assert.Single(recent.Cast<Transform>()), "Label"));
			// shown again, the last login is listed once
			list.GetComponent<ServerList>().UpdateView();
			Assert.Single(recent.Cast<Transform>());
		}
		finally
		{
			MessegeCenter.Instance.RemoveEventListener(LoginUIContent.SelectItem, onSelect);
			PlayerPrefs.SetString("ServerIPKey", ip);
			PlayerPrefs.SetInt("ServerPortKey", port);
		}
	}

	[Fact]
	public void ClassPickShowsTextModelAndNameAndCreateSendsIt()
	{
		World.Start();
		RolesModel roles = SceneRoles();
		Transform panel = UIManager.Instance.ShowPanel(UIManager.UIType.CreateRoleContent).transform;
		// One frame lets the panel's start logic pop the welcome notice.
		Frame.Tick();
		Transform notice = GameObject.Find("/UI Root/Manager/PublicNotice(Clone)").transform;
		Assert.Equal("提示", World.Text(notice, "Title"));
		Assert.Equal("欢迎来到游戏！请选择职业，创建你的角色。", World.Text(notice, "Text"));
		UILabel name = panel.Find("Name/Label").GetComponent<UILabel>();
		// With no class chosen, the random button writes the choose-a-class prompt into the name
		// label instead of a name.
		World.Click(panel.Find("RandomButton").gameObject);
		Assert.Equal("请选择职业", name.text);
		// Nothing is sent with no class chosen, nor (below) with no name.
		int create = (int)ProtoDef.SubRole.CS_HP_ROLE_CREATE;
		// Flushing first makes every frame the client sent reach the server before the create
		// frames are counted.
		Func<int> sends = () => { World.Flush(); return World.Server.Frames.FindAll(f => f.Opcode == create).Count; };
		int before = sends();
		World.Click(panel.Find("CreateButton").gameObject);
		Assert.Equal(before, sends());

		// Classes 1-3 take the male last names (nameLib 3), 4-6 the female ones (nameLib 4).
		foreach (int pick in new[] { 2, 5 })
		{
			World.Click(panel.Find("Roles/Role" + pick).gameObject);
			// Classes 2 and 5 share description and word texts, and the ProfType sprite is "t"
			// followed by the class number.
			Assert.StartsWith("法师", World.Text(panel, "DesLabel"));
			Assert.Equal("群攻法术", World.Text(panel, "WordLabel"));
			Assert.Equal("t" + pick, panel.Find("ProfType").GetComponent<UISprite>().spriteName);
			// Exactly one scene model is active, so picking 5 after 2 turns model 2 back off.
			for (int i = 0; i < 6; i++)
			{
				Assert.Equal(i == pick - 1, roles.Roles[i].activeSelf);
			}
			// A random name is three characters: a surname and a middle character from shared
			// sets, then a last character from the male or female set.
			Assert.Equal(3, name.text.Length);
			Assert.Contains(name.text.Substring(0, 1), "李王张刘陈赵");
			Assert.Contains(name.text.Substring(1, 1), "子云天明若清");
			Assert.Contains(name.text.Substring(2, 1), pick == 2 ? "龙峰杰刚毅豪" : "雪婷兰月萱玉");
		}

		string picked = name.text;
		// An empty name sends nothing; restoring the picked name then lets the create go out.
		name.text = "";
		World.Click(panel.Find("CreateButton").gameObject);
		Assert.Equal(before, sends());
		name.text = picked;
		World.Click(panel.Find("CreateButton").gameObject);
		Player.HPRoleCreate sent = World.Sent<Player.HPRoleCreate>((int)ProtoDef.SubRole.CS_HP_ROLE_CREATE);
		// The last pick, class 5, is the one sent, together with the name in the label.
		Assert.Equal(5, sent.roleItemId);
		Assert.Equal(name.text, sent.roleName);
	}

	[Fact]
	public void CreateReplySwapsPanelsOrTellsTheNameIsTaken()
	{
		World.Start();
		SceneRoles();
		UIManager.Instance.ShowPanel(UIManager.UIType.CreateRoleContent);
		// Status 7 brings the name-taken notice and leaves the create panel open.
		World.Receive((int)ProtoDef.SubRole.SC_HP_ROLE_CREATE, new Player.HPRoleCreateRet { status = 7 });
		Assert.Equal("该名字已被使用", World.LastNotice());
		Assert.NotNull(GameObject.Find("/UI Root/Manager/CreateRoleContent(Clone)"));

		// Status 0 closes the create panel and shows the Loading panel.
		World.Receive((int)ProtoDef.SubRole.SC_HP_ROLE_CREATE, new Player.HPRoleCreateRet { status = 0 });
		Assert.Null(GameObject.Find("/UI Root/Manager/CreateRoleContent(Clone)"));
		Assert.NotNull(GameObject.Find("/UI Root/Manager/Loading(Clone)"));
	}

	[Fact]
	public void RegisterCycleFrameEndsTheLoading()
	{
		World.Start();
		// The loading under the register-day name must be gone once the RegisterCycle frame has
		// been handled; World.Receive returns only after that.
		LoadingMCManager.Instance.StartLoading(RegestDayCommand.LOADING_NAME);
		World.Receive((int)Command.RegisterCycle, new Activity.HPRegisterCycleRet { registerSpaceDays = 3 });
		Assert.DoesNotContain(RegestDayCommand.LOADING_NAME, LoadingMCManager.Instance.loadings);
	}
}
