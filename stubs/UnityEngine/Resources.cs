// Stand-in for the Unity engine (UnityEngine): Resources and Texture; prefabs are read from their layout files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// An empty class here, unlike Unity's Texture, which has a width, a height and sampling
	/// settings.
	/// </summary>
	public class Texture : Object
	{
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		/// <summary>
		/// A texture is a blank one named after the path; anything else is the prefab of
		/// Resources/PATH.prefab, null when there is no such file.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			// Any texture type gets a new blank Texture named after the path, even when no such
			// asset exists; Unity's Resources.Load returns null for a texture that is not there.
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture { name = path };
			GameObject go;
			if (!prefabs.TryGetValue(path, out go))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
				if (!File.Exists(file)) return null;
				JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
				go = prefabs[path] = Prefab.Build(JsonDocument.Parse(File.ReadAllText(file), options).RootElement, Path.GetFileName(path), true);
			}
			return go;
		}
	}

	/// <summary>Builds object trees from prefab layouts.</summary>
	static class Prefab
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// <summary>A type by its (full) name from any loaded assembly.</summary>
		internal static Type FindType(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
			{
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					if (t == null) t = a.GetType(name);
				types[name] = t ?? throw new Exception("No type " + name);
			}
			return t;
		}

		internal static GameObject Build(JsonElement layout, string name, bool asset)
		{
			List<(Component, JsonElement)> comps = new List<(Component, JsonElement)>();
			GameObject root = Node(layout, name, asset, null, comps);
			foreach (var (c, spec) in comps)
				foreach (JsonProperty p in spec.EnumerateObject())
					if (p.Name != "type") Set(c, p.Name, p.Value, root);
			if (asset) root.layout = layout;
			return root;
		}

		static GameObject Node(JsonElement e, string name, bool asset, Transform parent, List<(Component, JsonElement)> comps)
		{
			JsonElement v;
			GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : name, asset);
			if (e.TryGetProperty("active", out v)) go.self = v.GetBoolean();
			if (parent is object) go.transform.Move(parent);
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray()) comps.Add((go.Add(FindType(c.GetProperty("type").GetString())), c));
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray()) Node(c, "GameObject", asset, go.transform, comps);
			return go;
		}

		static void Set(object target, string key, JsonElement value, GameObject root)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(key, All);
				if (f != null)
				{
					f.SetValue(target, Convert(value, f.FieldType, root));
					return;
				}
				PropertyInfo p = t.GetProperty(key, All);
				if (p != null && p.CanWrite)
				{
					p.SetValue(target, Convert(value, p.PropertyType, root));
					return;
				}
			}
			throw new Exception(target.GetType().Name + " has no field " + key);
		}

		// "#a/b" is the node at that path from the root ("#" the root).
		static GameObject At(GameObject root, string path)
		{
			return path.Length == 1 ? root : root.transform.Find(path.Substring(1)).gameObject;
		}

		static object Convert(JsonElement v, Type t, GameObject root)
		{
			switch (v.ValueKind)
			{
				case JsonValueKind.Array:
					Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
					IList list = t.IsArray ? Array.CreateInstance(et, v.GetArrayLength()) : (IList)Activator.CreateInstance(t);
					int i = 0;
					foreach (JsonElement x in v.EnumerateArray())
					{
						object o = Convert(x, et, root);
						if (t.IsArray) list[i++] = o;
						else list.Add(o);
					}
					return list;
				case JsonValueKind.Object:
					// {"target":"#node","method":"M"}: a call to M of the first component on the node that has it.
					string method = v.GetProperty("method").GetString();
					string target = v.GetProperty("target").GetString();
					Component c = At(root, target).components.Find(x => x.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
					return Activator.CreateInstance(t, c ?? throw new Exception(target + " has no method " + method), method);
				case JsonValueKind.String:
					string s = v.GetString();
					if (s.StartsWith("#"))
					{
						GameObject go = At(root, s);
						return t.IsAssignableFrom(typeof(GameObject)) ? go : go.GetComponent(t);
					}
					if (s.StartsWith("res:")) return Resources.Load(s.Substring(4), t);
					if (t.IsEnum) return Enum.Parse(t, s, true);
					return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
				case JsonValueKind.Number:
					if (t.IsEnum) return Enum.ToObject(t, v.GetInt64());
					return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
				case JsonValueKind.True:
				case JsonValueKind.False:
					return v.GetBoolean();
			}
			return null;
		}
	}
}
