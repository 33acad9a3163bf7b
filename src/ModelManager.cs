using System;
using System.Collections.Generic;

/// <summary>
/// Named events: listeners added for a name are called, in the order added, by Dispach.
/// </summary>
public class KDispatcher
{
	Dictionary<string, List<Action<KBaseEvent<string, KEventArgs>>>> listeners = new Dictionary<string, List<Action<KBaseEvent<string, KEventArgs>>>>();

	public void AddEventListener(string type, Action<KBaseEvent<string, KEventArgs>> listener)
	{
		List<Action<KBaseEvent<string, KEventArgs>>> list;
		if (!listeners.TryGetValue(type, out list))
		{
			listeners[type] = list = new List<Action<KBaseEvent<string, KEventArgs>>>();
		}
		if (!list.Contains(listener))
		{
			list.Add(listener);
		}
	}

	public void RemoveEventListener(string type, Action<KBaseEvent<string, KEventArgs>> listener)
	{
		List<Action<KBaseEvent<string, KEventArgs>>> list;
		if (listeners.TryGetValue(type, out list))
		{
			list.Remove(listener);
		}
	}

	public void Dispach(string type, KEventArgs args = null)
	{
		List<Action<KBaseEvent<string, KEventArgs>>> list;
		if (!listeners.TryGetValue(type, out list))
		{
			return;
		}
		KBaseEvent<string, KEventArgs> e = new KBaseEvent<string, KEventArgs>(args);
		// A copy, as a listener may add or remove listeners while being called.
		foreach (Action<KBaseEvent<string, KEventArgs>> listener in list.ToArray())
		{
			listener(e);
		}
	}

	public void AddModelListenner(string type, Action<KBaseEvent<string, KEventArgs>> listener)
	{
		AddEventListener(type, listener);
	}

	public void RemoveModelListener(string type, Action<KBaseEvent<string, KEventArgs>> listener)
	{
		RemoveEventListener(type, listener);
	}
}

/// <summary>
/// Holds one instance of each model and the model events (kDispatcher is the manager itself).
/// </summary>
public class ModelManager : KDispatcher
{
	public static readonly ModelManager Instance = new ModelManager();

	Dictionary<Type, BaseModel> models = new Dictionary<Type, BaseModel>();

	public KDispatcher kDispatcher
	{
		get { return this; }
	}

	public T GetModel<T>() where T : BaseModel, new()
	{
		BaseModel model;
		if (!models.TryGetValue(typeof(T), out model))
		{
			models[typeof(T)] = model = new T();
		}
		return (T)model;
	}
}
