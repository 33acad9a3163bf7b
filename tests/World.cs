using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the host's part for the tests, as example/ does for the start: the game-server stand-in
/// on 127.0.0.1, the scene root "UI Root" with its "Manager", "Startup", and the frame tick.
/// </summary>
public static class World
{
	public static GameServer Server;
	static int port;

	/// <summary>A fresh scene; the server, the connection and "Startup" are made once.</summary>
	public static Transform Start()
	{
		// The screens and popups of an earlier test are closed as the program closes them, with
		// their mediators and listeners.
		GameObject manager = GameObject.Find("/UI Root/Manager");
		if (manager != null)
		{
			foreach (Transform child in manager.transform)
			{
				BaseUIContent content = child.GetComponent<BaseUIContent>();
				if (content != null && child.gameObject.activeSelf)
				{
					content.hide();
				}
			}
		}
		Frame.Reset();
		if (Server == null)
		{
			Server = new GameServer();
			PlayerPrefs.SetString("ServerIPKey", "127.0.0.1");
			port = Server.Start();
			PlayerPrefs.SetInt("ServerPortKey", port);
			ApplicationFacade.GetInstance().SendNotification("Startup");
		}
		Flush();
		GameObject root = new GameObject("UI Root");
		root.AddComponent<UIRoot>();
		new GameObject("Manager").transform.parent = root.transform;
		return root.transform.Find("Manager");
	}

	/// <summary>A fresh scene with the battle screen loaded as the main screen loads it.</summary>
	public static Transform BattleView()
	{
		Transform manager = Start();
		GameObject view = AssetManager.GetInstances().GetGameObject("UI/Battle/Battle View", true);
		view.transform.parent = manager;
		Frame.Tick();
		return view.transform;
	}

	/// <summary>The account-server stand-in, started once on the game server's port, with TGameSDK.MainServerURL on it.</summary>
	public static MainServer Account()
	{
		if (account == null)
		{
			account = new MainServer();
			TGameSDK.MainServerURL = account.Start(port);
		}
		return account;
	}
	static MainServer account;

	/// <summary>Pops the prefab at path with one value, as the screens pop it.</summary>
	public static GameObject Pop(string path, string key, object value)
	{
		Params param = new Params();
		param.Set(key, value);
		return UIManager.Instance.PopUI(AssetManager.GetInstances().GetGameObject(path), param);
	}

	/// <summary>The text of the label at path under t.</summary>
	public static string Text(Transform t, string path)
	{
		return t.Find(path).GetComponent<UILabel>().text;
	}

	/// <summary>The notice shown to the player last.</summary>
	public static string LastNotice()
	{
		return NoticeManager.Instance.notices[NoticeManager.Instance.notices.Count - 1];
	}

	/// <summary>A player's click on the node, then a frame.</summary>
	public static void Click(GameObject go)
	{
		UICamera.Click(go);
		Frame.Tick();
	}

	/// <summary>The server sends the message as a frame; frames tick until it is handled.</summary>
	public static void Receive(int opcode, object message)
	{
		MemoryStream body = new MemoryStream();
		ProtoBuf.Serializer.NonGeneric.Serialize(body, message);
		bool handled = false;
		ApplicationFacade.GetInstance().RegisterMediator(new Probe(opcode.ToString(), () => handled = true));
		Server.Send(opcode, body.ToArray());
		Until(() => handled);
		ApplicationFacade.GetInstance().RemoveMediator(Probe.NAME + opcode);
	}

	/// <summary>The message the client sent with this opcode last, decoded.</summary>
	public static T Sent<T>(int opcode)
	{
		Flush();
		GameServer.ClientFrame frame = Server.Frames.FindLast(f => f.Opcode == opcode);
		return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(frame.Body));
	}

	/// <summary>The next frame the client sends with this opcode after act, decoded.</summary>
	public static T Next<T>(int opcode, Action act)
	{
		int n = Server.Frames.FindAll(f => f.Opcode == opcode).Count;
		act();
		Until(() => Server.Frames.FindAll(f => f.Opcode == opcode).Count > n);
		return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(Server.Frames.FindAll(f => f.Opcode == opcode)[n].Body));
	}

	/// <summary>Sends an empty frame 0 and waits for it, so the server holds all sent before.</summary>
	public static void Flush()
	{
		int marks = Server.Frames.FindAll(f => f.Opcode == 0).Count;
		PacketManager.getInstance().sendProto(0);
		Until(() => Server.Frames.FindAll(f => f.Opcode == 0).Count > marks);
	}

	public static void Until(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
			Frame.Tick();
			System.Threading.Thread.Sleep(2);
		}
	}

	/// <summary>Hears the notification of one opcode, after the handler command has run.</summary>
	class Probe : PureMVC.Patterns.Mediator
	{
		public new const string NAME = "Probe";
		string opcode;
		Action heard;

		public Probe(string opcode, Action heard) : base(NAME + opcode)
		{
			this.opcode = opcode;
			this.heard = heard;
		}

		public override System.Collections.Generic.IList<string> ListNotificationInterests()
		{
			return new[] { opcode };
		}

		public override void HandleNotification(PureMVC.Interfaces.INotification notification)
		{
			heard();
		}
	}
}
