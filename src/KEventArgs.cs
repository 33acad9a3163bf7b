using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	/// <summary>
	/// Named values carried by an event; Get reads what Set wrote, null when absent.
	/// </summary>
	public class KEventArgs
	{
		public Dictionary<string, object> data = new Dictionary<string, object>();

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
