// Stand-in for NGUI: widgets (label, sprite, texture), panels, root, grid, text list, slider, scroll view and NGUITools.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}

/// <summary>
/// The top of the UI; every live root is in list (added when it wakes, dropped once destroyed).
/// </summary>
public class UIRoot : MonoBehaviour
{
	static readonly List<UIRoot> mList = new List<UIRoot>();

	public static List<UIRoot> list
	{
		get
		{
			mList.RemoveAll(r => r == null);
			return mList;
		}
	}

	void Awake()
	{
		mList.Add(this);
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	/// <summary>The fill amount, kept within 0..1.</summary>
	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

/// <summary>A scroll view; nothing scrolls here, so resetting its position changes nothing.</summary>
public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}

/// <summary>
/// A grid of children; their layout is not kept, as nothing reads it.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public bool repositionNow;

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform) list.Add(child);
		return list;
	}

	/// <summary>Takes the child out of the grid and destroys it.</summary>
	public void RemoveChild(Transform t)
	{
		Destroy(t.gameObject);
	}
}

/// <summary>Holds the lines added to it, oldest first.</summary>
public class UITextList : MonoBehaviour
{
	public List<string> lines = new List<string>();

	public void Add(string text)
	{
		lines.Add(text);
	}

	public void Clear()
	{
		lines.Clear();
	}
}

public static class NGUITools
{
	/// <summary>Instantiates prefab as a child of parent, at its origin with unit scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		return go;
	}

	/// <summary>The object's component of type T, added when it has none.</summary>
	public static T AddMissingComponent<T>(GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}
}
