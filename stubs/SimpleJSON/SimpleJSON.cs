// Stand-in for SimpleJSON: JSONNode trees, parsed and written with LitJson.
using System.Collections.Generic;
using System.Globalization;
using LitJson;

namespace SimpleJSON
{
	/// <summary>
	/// A node of a JSON tree. Leaves hold their value as text, as SimpleJSON does; a key that is
	/// missing reads as an empty node whose Value is "".
	/// </summary>
	public class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return null; }
			set { }
		}

		public virtual string Value
		{
			get { return ""; }
		}

		internal virtual void Write(JsonWriter writer)
		{
			writer.Write(Value);
		}

		public override string ToString()
		{
			JsonWriter writer = new JsonWriter();
			Write(writer);
			return writer.ToString();
		}

		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s);
		}

		/// <summary>The tree of the text; null when the text holds no JSON.</summary>
		public static JSONNode Parse(string aJSON)
		{
			JsonData data;
			try
			{
				data = JsonMapper.ToObject(aJSON);
			}
			catch (JsonException)
			{
				return null;
			}
			return data.GetJsonType() == JsonType.None ? null : From(data);
		}

		static JSONNode From(JsonData data)
		{
			if (data == null) return new JSONData("null");
			if (data.IsObject)
			{
				JSONClass node = new JSONClass();
				foreach (string key in data.Keys) node.Add(key, From(data[key]));
				return node;
			}
			if (data.IsBoolean) return new JSONData((bool)data ? "true" : "false");
			if (data.IsDouble) return new JSONData(((double)data).ToString(CultureInfo.InvariantCulture));
			return new JSONData(data.ToString());
		}
	}

	public class JSONData : JSONNode
	{
		readonly string m_Data;

		public JSONData(string aData)
		{
			m_Data = aData;
		}

		public override string Value
		{
			get { return m_Data; }
		}
	}

	public class JSONClass : JSONNode
	{
		readonly List<string> m_Keys = new List<string>();
		readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				return m_Dict.TryGetValue(aKey, out node) ? node : new JSONNode();
			}
			set { Add(aKey, value); }
		}

		public void Add(string aKey, JSONNode aItem)
		{
			if (!m_Dict.ContainsKey(aKey)) m_Keys.Add(aKey);
			m_Dict[aKey] = aItem;
		}

		internal override void Write(JsonWriter writer)
		{
			writer.WriteObjectStart();
			foreach (string key in m_Keys)
			{
				writer.WritePropertyName(key);
				m_Dict[key].Write(writer);
			}
			writer.WriteObjectEnd();
		}
	}
}
