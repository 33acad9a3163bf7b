using UnityEngine;

/// <summary>
/// One tooltip at a time: a label placed under the object it tells about.
/// </summary>
public class ToolTipManager
{
	static ToolTipManager instance;

	ToolTip current;

	public static ToolTipManager GetInstance()
	{
		if (instance == null)
		{
			instance = new ToolTipManager();
		}
		return instance;
	}

	/// <summary>
	/// Shows text under target, replacing the tooltip shown before.
	/// </summary>
	public ToolTip AddToolTip(GameObject target, string id, string text)
	{
		if (current != null)
		{
			Object.Destroy(current.gameObject);
		}
		GameObject go = new GameObject("ToolTip");
		go.transform.parent = target.transform;
		go.AddComponent<UILabel>().text = text;
		current = go.AddComponent<ToolTip>();
		return current;
	}
}

public class ToolTip : MonoBehaviour
{
}
