// Stand-in for the Unity engine (UnityEngine): the player loop (Frame, not in Unity) and Time.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the engine does each frame: posted actions, Start and Update of the scripts and due
	/// Invokes.
	/// </summary>
	public static class Frame
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<(MonoBehaviour m, string name, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double now;
		static ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Queues an action for the next tick; any thread may call it.</summary>
		public static void Post(Action action)
		{
			posted.Enqueue(action);
		}

		public static void Tick(float deltaTime = 0.1f)
		{
			now += deltaTime;
			Action action;
			// A posted action (a server frame's handler) that throws is logged like a script's.
			while (posted.TryDequeue(out action))
				try { action(); }
				catch (Exception e) { Debug.LogError(e); }
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToArray()) Collect(root, list);
			foreach (MonoBehaviour m in list)
				if (!m.started && Live(m))
				{
					m.started = true;
					Call(m, "Start");
				}
			foreach (MonoBehaviour m in list)
				if (m.started && Live(m)) Call(m, "Update");
			foreach (var t in invokes.ToArray())
				if (t.at <= now + 1e-5)
				{
					invokes.Remove(t);
					if (!t.m.destroyed) Call(t.m, t.name);
				}
		}

		/// <summary>Destroys every scene object and forgets queued work and time.</summary>
		public static void Reset()
		{
			foreach (GameObject root in roots.ToArray()) Object.Destroy(root);
			posted.Clear();
			invokes.Clear();
			now = 0;
		}

		static bool Live(MonoBehaviour m)
		{
			return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;
		}

		static void Collect(GameObject go, List<MonoBehaviour> list)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is MonoBehaviour m && m.awoken) list.Add(m);
			foreach (Transform t in go.transform) Collect(t.gameObject, list);
		}

		/// <summary>Calls the method without parameters of that name on the type or a base, private too.</summary>
		internal static void Call(object target, string name)
		{
			Type type = target.GetType();
			MethodInfo mi;
			if (!methods.TryGetValue((type, name), out mi))
			{
				for (Type t = type; t != null && mi == null; t = t.BaseType)
					mi = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				methods[(type, name)] = mi;
			}
			// As in Unity, an exception in a script's message is logged and the frame goes on.
			try { if (mi != null) mi.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null); }
			catch (Exception e) { Debug.LogError(e); }
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return (float)Frame.now; }
		}
	}
}
