/*
 * Keeps one live instance per full-screen panel type, created from the "UI/" + type prefab on
 * first show or after the instance was destroyed. Popups instead get a new instance on every PopUI
 * call. Both are parented under the scene object "/UI Root/Manager", which must exist when they
 * are created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the full-screen panels ("UI/" + UIType) and the popups (POP_Path) under "/UI Root/Manager".
/// </summary>
public class UIManager
{
	public enum UIType
	{
		Login,
		Loading,
		CreateRoleContent,
	}

	public enum PopName
	{
		ChangeEquipContent,
		EquipOpContent,
		PublicNotice,
		ExchangeWordView,
		GemLevelUp,
		BookSynthesisView,
		RecycleToolView,
		VIPContent,
		ChatContent,
		ServerList,
		TipPanel,
	}

	public static readonly Dictionary<PopName, string> POP_Path = new Dictionary<PopName, string>();

	/// <summary>
	/// Fills POP_Path once, before first use. For example, PopName.TipPanel maps to
	/// "UI/Pop/TipPanel", and a new enum member gets its path with no other change.
	/// </summary>
	static UIManager()
	{
		foreach (PopName name in Enum.GetValues(typeof(PopName)))
		{
			POP_Path[name] = "UI/Pop/" + name;
		}
	}

	public static readonly UIManager Instance = new UIManager();

	Dictionary<UIType, GameObject> panels = new Dictionary<UIType, GameObject>();

	GameObject AddToManager(GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		go.transform.parent = GameObject.Find("/UI Root/Manager").transform;
		return go;
	}

	public GameObject ShowPanel(UIType type)
	{
		GameObject go;
		// go == null catches a panel destroyed elsewhere: Unity's equality makes a destroyed
		// object equal null, so the panel is rebuilt.
		if (!panels.TryGetValue(type, out go) || go == null)
		{
			panels[type] = go = AddToManager(AssetManager.GetInstances().GetGameObject("UI/" + type));
		}
		go.SetActive(true);
		return go;
	}

	public void HidePanel(UIType type)
	{
		GameObject go;
		if (panels.TryGetValue(type, out go))
		{
			// The entry is removed before Destroy, so the next ShowPanel builds a fresh copy.
			panels.Remove(type);
			UnityEngine.Object.Destroy(go);
		}
	}

	/// <summary>
	/// A new copy of the popup prefab, shown with param.
	/// </summary>
	public GameObject PopUI(GameObject prefab, Params param = null)
	{
		GameObject go = AddToManager(prefab);
		BaseUIContent content = go.GetComponent<BaseUIContent>();
		if (content != null)
		{
			content.show(param);
		}
		return go;
	}

	/// <summary>
	/// Hides the popup, and destroys it when destroy is set.
	/// </summary>
	public void HidePop(GameObject go, bool destroy = false)
	{
		BaseUIContent content = go.GetComponent<BaseUIContent>();
		if (content != null)
		{
			content.hide();
		}
		// The popup is deactivated even when it has no BaseUIContent.
		go.SetActive(false);
		if (destroy)
		{
			UnityEngine.Object.Destroy(go);
		}
	}
}
