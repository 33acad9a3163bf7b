using System.Collections.Generic;

/// <summary>
/// Named values handed to a panel or a command; Get gives null for a missing key.
/// </summary>
public class Params
{
	Dictionary<string, object> values = new Dictionary<string, object>();

	public void Set(string key, object value)
	{
		values[key] = value;
	}

	public object Get(string key)
	{
		object value;
		values.TryGetValue(key, out value);
		return value;
	}

	public bool ExistKey(string key)
	{
		return values.ContainsKey(key);
	}
}
