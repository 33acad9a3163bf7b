// Stand-in for NGUI: widgets (label, sprite, texture), panels, root, grid, text list, slider, scroll view and NGUITools.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int height = 100;
	public float alpha = 1f;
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

public class UIScrollView : MonoBehaviour
{
	Vector3 mStart;

	void Awake()
	{
		mStart = transform.localPosition;
	}

	/// <summary>Scrolls back to where the view started.</summary>
	public void ResetPosition()
	{
		transform.localPosition = mStart;
	}
}

/// <summary>
/// Lays its children out in one row of cells, left to right.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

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
		Reposition();
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in GetChildList()) t.localPosition = new Vector3(cellWidth * i++, 0f, t.localPosition.z);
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
}
