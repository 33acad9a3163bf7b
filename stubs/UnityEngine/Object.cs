// Stand-in for the Unity engine (UnityEngine): Object, the base of scene objects and assets (Instantiate, Destroy).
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

		/// <summary>
		/// A live copy of a prefab (a GameObject read from its layout) in the scene, named
		/// "name(Clone)" and built anew from the layout. Awake runs once the whole tree is set.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject src = (GameObject)original;
			GameObject copy = Prefab.Build(src.layout, src.name, false);
			copy.name = src.name + "(Clone)";
			copy.Activate();
			return copy;
		}

		/// <summary>Takes a GameObject and its tree out of the scene; OnDestroy runs.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			go.transform.Detach();
			go.Kill();
		}
	}
}
