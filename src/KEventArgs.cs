using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	/// <summary>
	/// Named values carried by an event; Get reads what Set or data[...] wrote, null when absent.
	/// </summary>
	public class KEventArgs
	{
		public Dictionary<string, object> data = new Dictionary<string, object>();

		public object this[string key]
		{
			get { return Get(key); }
			set { data[key] = value; }
		}

		public void Set(string key, object value)
		{
			data[key] = value;
		}

		public object Get(string key)
		{
			object value;
			data.TryGetValue(key, out value);
			return value;
		}
	}
}
