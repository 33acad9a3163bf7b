// Stand-in for the Unity engine (UnityEngine): Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the method of that name after time seconds of frame ticks.</summary>
		public void Invoke(string methodName, float time)
		{
			Frame.invokes.Add((this, methodName, Frame.now + time));
		}

		/// <summary>Runs the routine to its end now: what it yields (a WWW) is done already.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Move(value);
				gameObject.Activate();
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		/// <summary>The descendant at a path of child names, "a/b/c".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/'))
			{
				t = t.children.Find(c => c.name == n);
				if (t is null) return null;
			}
			return t;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		internal void Detach()
		{
			if (mParent is null) Frame.roots.Remove(gameObject);
			else mParent.children.Remove(this);
			mParent = null;
		}

		internal void Move(Transform p)
		{
			Detach();
			mParent = p;
			p.children.Add(this);
		}
	}
}
