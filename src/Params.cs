/// <summary>
/// Named values handed to a panel or a command; Get gives null for a missing key.
/// </summary>
public class Params : KEventArgs
{
	public bool ExistKey(string key)
	{
		return data.ContainsKey(key);
	}
}
