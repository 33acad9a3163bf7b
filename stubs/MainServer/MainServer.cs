// Stand-in for the account server behind TGameSDK.MainServerURL (a sign-in service, not rebuilt):
// an HttpListener on 127.0.0.1 answering the paths SDKUtility calls with {"code":...,"content":...}.
// Answers are built from the request; the server list, version, module switches and invite
// cards come from mainserver.json; the servers of the list are on the game-server port the host
// hands it. A beta code is taken as it is (the client reads no answer). Codes: 0 done, 1 a
// parameter is missing or malformed, 2 the session is not valid, 3 unknown card, 4 the card was
// used already.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class MainServer
{
	private HttpListener listener;
	private readonly Dictionary<string, string> accounts = new Dictionary<string, string>(); // partner_id/openid -> account_id
	private readonly Dictionary<string, string> sessions = new Dictionary<string, string>(); // sessionid -> account_id
	private readonly Dictionary<string, JsonData> users = new Dictionary<string, JsonData>(); // account_id -> last uploaded user
	private readonly List<JsonData> feedbacks = new List<JsonData>();
	private readonly HashSet<string> usedCards = new HashSet<string>();
	private int orders;
	private JsonData data; // mainserver.json

	/// <summary>
	/// Listens on a free port of 127.0.0.1 and returns the base URL, ending in "/", for TGameSDK.MainServerURL.
	/// </summary>
	public string Start(int gamePort)
	{
		data = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "MainServer", "mainserver.json")));
		foreach (JsonData area in data["arealist"])
		{
			area["socketport"] = gamePort;
		}
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string url = "http://127.0.0.1:" + port + "/";
		listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		Thread serve = new Thread(Serve);
		serve.IsBackground = true;
		serve.Start();
		return url;
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try
			{
				ctx = listener.GetContext();
			}
			catch (Exception)
			{
				return; // stopped
			}
			// The query is code=<JSON of the arguments><signature>.
			string arg = string.Empty;
			foreach (string pair in ctx.Request.Url.Query.TrimStart('?').Split('&'))
			{
				if (pair.StartsWith("code="))
				{
					arg = WebUtility.UrlDecode(pair.Substring(5));
				}
			}
			JsonData content = new JsonData();
			content.SetJsonType(JsonType.Object);
			int code;
			try
			{
				Dictionary<string, string> q = JsonMapper.ToObject<Dictionary<string, string>>(arg.Substring(0, arg.LastIndexOf('}') + 1));
				code = Answer(ctx.Request.Url.AbsolutePath.Trim('/'), q, content);
			}
			catch (Exception)
			{
				code = 1;
			}
			JsonData reply = new JsonData();
			reply["code"] = code;
			reply["content"] = content;
			byte[] bytes = Encoding.UTF8.GetBytes(code < 0 ? string.Empty : reply.ToJson());
			ctx.Response.StatusCode = code < 0 ? 404 : 200;
			ctx.Response.ContentType = "application/json; charset=utf-8";
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
	}

	private static bool Missing(Dictionary<string, string> q, params string[] keys)
	{
		foreach (string k in keys)
		{
			if (!q.ContainsKey(k) || string.IsNullOrEmpty(q[k]))
			{
				return true;
			}
		}
		return false;
	}

	// Copies the request's arguments, but the session id, into d.
	private static JsonData Echo(Dictionary<string, string> q, JsonData d)
	{
		d.SetJsonType(JsonType.Object);
		foreach (KeyValuePair<string, string> kv in q)
		{
			if (kv.Key != "sessionid")
			{
				d[kv.Key] = kv.Value;
			}
		}
		return d;
	}

	// Fills content and returns the code; -1 for an unknown path.
	private int Answer(string path, Dictionary<string, string> q, JsonData content)
	{
		string account = null;
		if (!path.StartsWith("public/"))
		{
			if (Missing(q, "account_id", "sessionid"))
			{
				return 1;
			}
			if (!sessions.TryGetValue(q["sessionid"], out account) || account != q["account_id"])
			{
				return 2;
			}
		}
		switch (path)
		{
			case "public/init":
				JsonData version = new JsonData();
				version["enforce"] = new Version(q["version"]) < new Version((string)data["version"]["min"]) ? "1" : "0";
				version["upgradetext"] = data["version"]["upgradetext"];
				content["versiondata"] = version;
				return 0;

			case "public/token":
				if (Missing(q, "partner_id", "openid"))
				{
					return 1;
				}
				string key = q["partner_id"] + "/" + q["openid"];
				if (!accounts.TryGetValue(key, out account))
				{
					account = (10001 + accounts.Count).ToString();
					accounts[key] = account;
				}
				string session = Guid.NewGuid().ToString("N");
				sessions[session] = account;
				content["sessionid"] = session;
				content["account_id"] = account;
				content["username"] = Missing(q, "username") ? q["openid"] : q["username"];
				return 0;

			case "user/list":
				content["arealist"] = data["arealist"];
				JsonData user;
				if (users.TryGetValue(account, out user))
				{
					foreach (JsonData area in data["arealist"])
					{
						if (area["id"].ToString() == (string)user["area_id"])
						{
							content["lastlogin"] = area;
						}
					}
				}
				return 0;

			case "order/create":
				JsonData order = Echo(q, new JsonData());
				order["order_id"] = (++orders).ToString();
				content["orderinfo"] = order;
				return 0;

			case "user/upload":
				if (Missing(q, "area_id"))
				{
					return 1;
				}
				users[account] = Echo(q, content);
				return 0;

			case "public/betacode":
				return 0;

			case "configure/module":
				content["module"] = data["module"];
				return 0;

			case "invitecard/consume":
				if (Missing(q, "cardid"))
				{
					return 1;
				}
				if (!data["invitecards"].ContainsKey(q["cardid"]))
				{
					return 3;
				}
				if (!usedCards.Add(q["cardid"]))
				{
					return 4;
				}
				content["cardid"] = q["cardid"];
				content["rewards"] = data["invitecards"][q["cardid"]];
				return 0;

			case "account/deviceinfo":
				Echo(q, content);
				return 0;

			case "feedback/create":
				if (Missing(q, "content"))
				{
					return 1;
				}
				feedbacks.Add(Echo(q, new JsonData()));
				return 0;

			case "feedback/list":
				// The account's own feedback in the order it was created.
				JsonData list = new JsonData();
				list.SetJsonType(JsonType.Array);
				foreach (JsonData f in feedbacks.FindAll(f => (string)f["account_id"] == account))
				{
					list.Add(f);
				}
				content["feedbacklist"] = list;
				return 0;
		}
		return -1;
	}
}
