// Stand-in for the Unity engine (UnityEngine): GameObject, a node of the scene with its components.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		internal bool self = true;
		internal JsonElement layout;

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public GameObject(string name) : this(name, false)
		{
		}

		// An asset (a loaded prefab) is not in the scene and never wakes.
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = (Transform)Add(typeof(Transform));
			if (!asset) Frame.roots.Add(this);
		}

		public bool activeSelf
		{
			get { return self; }
		}

		public bool activeInHierarchy
		{
			get { return self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			self = value;
			Activate();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			return AddComponent(Prefab.FindType(className));
		}

		internal Component AddComponent(Type type)
		{
			Component c = Add(type);
			Activate();
			return c;
		}

		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		internal Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T t) list.Add(t);
			return list.ToArray();
		}

		/// <summary>Depth first from this object; inactive objects are skipped, as in Unity.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			foreach (Transform t in transform)
				if (found == null) found = t.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>"/Root/a/b" from a scene root, or a name (or "name/a/b") anywhere; active objects only.</summary>
		public static GameObject Find(string path)
		{
			string[] p = path.TrimStart('/').Split('/', 2);
			foreach (GameObject root in Frame.roots.ToArray())
			{
				GameObject go = Find(root.transform, p[0], p.Length > 1 ? p[1] : null, !path.StartsWith("/"));
				if (go != null) return go;
			}
			return null;
		}

		static GameObject Find(Transform t, string first, string rest, bool deep)
		{
			if (t.name == first)
			{
				Transform found = rest == null ? t : t.Find(rest);
				if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
			}
			if (deep)
				foreach (Transform child in t)
				{
					GameObject go = Find(child, first, rest, true);
					if (go != null) return go;
				}
			return null;
		}

		// Calls Awake on every behaviour of the active part of this tree that has not woken yet.
		internal void Activate()
		{
			if (asset || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && !m.awoken && activeInHierarchy)
				{
					m.awoken = true;
					Frame.Call(m, "Awake");
				}
			foreach (Transform t in transform) t.gameObject.Activate();
		}

		internal void Kill()
		{
			destroyed = true;
			foreach (Component c in components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour m && m.awoken) Frame.Call(m, "OnDestroy");
			}
			foreach (Transform t in transform) t.gameObject.Kill();
		}
	}
}
