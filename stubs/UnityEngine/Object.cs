// Stand-in for the Unity engine (UnityEngine): Object, the base of scene objects and assets (Instantiate, Destroy).
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object counts as null, as in Unity.
		static bool IsNull(Object o)
		{
			return o is null || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>
		/// A live copy in the scene named "name(Clone)": a prefab read from its layout is built anew
		/// from it, anything else is cloned. Awake runs once the whole tree is set.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Component c = original as Component;
			GameObject src = c != null ? c.gameObject : (GameObject)original;
			GameObject copy = src.layout != null ? Prefab.Build(src.layout.Value, src.name, false) : Prefab.Clone(src);
			copy.name = src.name + "(Clone)";
			copy.Activate();
			return c != null ? copy.components[src.components.IndexOf(c)] : copy;
		}

		/// <summary>Takes a GameObject out of the scene, or a component off its object; OnDestroy runs.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null)
			{
				go.transform.Detach();
				go.Kill();
			}
			else if (c != null && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.Kill();
			}
		}
	}
}
