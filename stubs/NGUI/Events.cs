// Stand-in for NGUI: EventDelegate, UIEventListener, UIButton, UIToggle and UICamera's click.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A call to a method of a target. Two delegates are equal when they call the same method of the
/// same target, so a list can remove one by a new delegate made the same way.
/// </summary>
public class EventDelegate
{
	public delegate void Callback();

	object mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
		mTarget = call.Target;
		mMethodName = call.Method.Name;
	}

	/// <summary>Calls target's method of that name (public or not); its parameters get default values.</summary>
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public void Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return;
		}
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m.Invoke(mTarget, new object[m.GetParameters().Length]);
	}

	/// <summary>Runs each delegate of the list; one may remove itself from the list while it runs.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			del.Execute();
			if (i < list.Count && ReferenceEquals(list[i], del)) i++;
		}
	}

	/// <summary>Adds a delegate of call to the list, unless the list holds one already.</summary>
	public static void Add(List<EventDelegate> list, Callback call)
	{
		EventDelegate del = new EventDelegate(call);
		if (!list.Contains(del)) list.Add(del);
	}

	public override bool Equals(object obj)
	{
		EventDelegate other = obj as EventDelegate;
		return other != null && ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
	}

	public override int GetHashCode()
	{
		return mMethodName.GetHashCode();
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	/// <summary>The object's listener, added on first use.</summary>
	public static UIEventListener Get(GameObject go)
	{
		return NGUITools.AddMissingComponent<UIEventListener>(go);
	}
}

/// <summary>
/// Runs onClick when clicked; normalSprite is the sprite of the UISprite on the same object.
/// </summary>
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public string normalSprite
	{
		set { GetComponent<UISprite>().spriteName = value; }
	}
}

/// <summary>
/// A check box. Toggles of one group (group != 0) are radio buttons: turning one on turns the
/// others off, and one that is on cannot be turned off. startsActive is the state before Start;
/// at Start the state is applied and onChange runs, as NGUI does.
/// </summary>
public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> list = new List<UIToggle>();

	public int group;
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value) Set(value);
		}
	}

	void Awake()
	{
		list.Add(this);
	}

	void Start()
	{
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			startsActive = state;
			return;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			list.RemoveAll(t => t == null);
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group) t.Set(false);
		}
		mIsActive = state;
		EventDelegate.Execute(onChange);
	}
}

/// <summary>
/// The player's input: Click does what a click (or tap) on the object does in NGUI.
/// </summary>
public static class UICamera
{
	/// <summary>
	/// Fires the object's UIEventListener.onClick, the onClick of each UIButton on it, and flips
	/// its UIToggle.
	/// </summary>
	public static void Click(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener != null) listener.onClick(go);
		foreach (UIButton button in go.GetComponents<UIButton>()) EventDelegate.Execute(button.onClick);
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null) toggle.value = !toggle.value;
	}
}
