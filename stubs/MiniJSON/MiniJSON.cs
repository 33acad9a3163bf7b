// Stand-in for MiniJSON: jsonDecode/jsonEncode on top of LitJson.
using System.Collections;
using LitJson;

namespace MiniJSON
{
	public class MiniJSON
	{
		/// <summary>
		/// Gives Hashtable, ArrayList, string, double or bool (null for JSON null or no JSON).
		/// </summary>
		public static object jsonDecode(string json)
		{
			try
			{
				return Convert(JsonMapper.ToObject(json));
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public static string jsonEncode(object json)
		{
			return JsonMapper.ToJson(json);
		}

		static object Convert(JsonData data)
		{
			if (data == null || data.GetJsonType() == JsonType.None) return null;
			if (data.IsObject)
			{
				Hashtable table = new Hashtable();
				foreach (string key in data.Keys) table[key] = Convert(data[key]);
				return table;
			}
			if (data.IsArray)
			{
				ArrayList list = new ArrayList();
				for (int i = 0; i < data.Count; i++) list.Add(Convert(data[i]));
				return list;
			}
			if (data.IsString) return (string)data;
			if (data.IsBoolean) return (bool)data;
			if (data.IsInt) return (double)(int)data;
			if (data.IsLong) return (double)(long)data;
			return (double)data;
		}
	}
}
