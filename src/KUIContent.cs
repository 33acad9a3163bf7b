using System;

/// <summary>
/// A screen part with its own events, e.g. an equip slot telling its screen that it was clicked.
/// </summary>
public class KUIContent : BaseUIContent
{
	KDispatcher kEvents = new KDispatcher();

	public virtual void Awake()
	{
	}

	public void AddKEventListener(string type, Action<KBaseEvent<string, KEventArgs>> listener)
	{
		kEvents.AddEventListener(type, listener);
	}

	public void DispatchKEvent(string type, KEventArgs args)
	{
		kEvents.Dispach(type, args);
	}
}
