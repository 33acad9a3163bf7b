using System;

/// <summary>
/// A screen part with its own events, e.g. an equip slot telling its screen that it was clicked.
/// </summary>
public class KUIContent : BaseUIContent
{
	KDispatcher kEvents;

	public virtual void Awake()
	{
	}

	public void AddKEventListener(string type, Action<KBaseEvent<string, KEventArgs>> listener)
	{
		if (kEvents == null)
		{
			kEvents = new KDispatcher();
		}
		kEvents.AddEventListener(type, listener);
	}

	public void DispatchKEvent(string type, KEventArgs args)
	{
		if (kEvents != null)
		{
			kEvents.Dispach(type, args);
		}
	}
}
