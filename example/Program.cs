using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The start. Unity is the host; this does its part and no more: the game-server stand-in on
/// 127.0.0.1 with the settings pointed at it, the scene root "UI Root" with its "Manager",
/// "Startup", the main screen, and the frame tick. It prints what the screen shows; each
/// `click PATH` line on standard input clicks that node and prints the screen again.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameServer game = new GameServer();
		PlayerPrefs.SetString("ServerIPKey", "127.0.0.1");
		PlayerPrefs.SetInt("ServerPortKey", game.Start());

		GameObject root = new GameObject("UI Root");
		root.AddComponent<UIRoot>();
		GameObject manager = new GameObject("Manager");
		manager.transform.parent = root.transform;

		ApplicationFacade.GetInstance().SendNotification("Startup");
		// The signed-in player's main role, which the main screen needs (no role sync is in src/).
		Player.RoleInfo role = new Player.RoleInfo();
		role.roleId = 1;
		role.type = 1;
		role.name = "玩家";
		role.prof = 1001;
		role.level = 10;
		ModelManager.Instance.GetModel<RoleModel>().AddRoleInfo(role);
		GameObject main = AssetManager.GetInstances().GetGameObject("UI/MainContain", true);
		main.transform.parent = manager.transform;
		main.GetComponent<MainContain>().show();
		Run();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (!line.StartsWith("click "))
			{
				continue;
			}
			GameObject target = GameObject.Find(line.Substring(6).Trim());
			if (target == null)
			{
				Console.WriteLine("no node " + line.Substring(6));
				continue;
			}
			UICamera.Click(target);
			Run();
		}
		game.Stop();
	}

	/// <summary>A second of frames, then the screen.</summary>
	static void Run()
	{
		for (int i = 0; i < 10; i++)
		{
			Frame.Tick();
		}
		StringBuilder screen = new StringBuilder();
		Print(GameObject.Find("UI Root").transform, "/UI Root", screen);
		Console.WriteLine(screen.Append("--").ToString());
	}

	/// <summary>What each active node shows, by path: label text, sprite, text list, toggle.</summary>
	static void Print(Transform node, string path, StringBuilder screen)
	{
		UILabel label = node.GetComponent<UILabel>();
		UISprite sprite = node.GetComponent<UISprite>();
		UITextList list = node.GetComponent<UITextList>();
		UIToggle toggle = node.GetComponent<UIToggle>();
		if (label != null && !string.IsNullOrEmpty(label.text))
		{
			screen.AppendLine(path + ": " + label.text.Replace("\n", " | "));
		}
		if (sprite != null)
		{
			screen.AppendLine(path + ": [" + sprite.spriteName + "]");
		}
		if (list != null)
		{
			screen.AppendLine(path + ": " + string.Join(" | ", list.lines));
		}
		if (toggle != null)
		{
			screen.AppendLine(path + (toggle.value ? ": (on)" : ": (off)"));
		}
		foreach (Transform child in node)
		{
			if (child.gameObject.activeSelf)
			{
				Print(child, path + "/" + child.name, screen);
			}
		}
	}
}
