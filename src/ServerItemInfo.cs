/// <summary>
/// Plain data for one server entry: its name, id, socket host and port.
/// </summary>
public class ServerItemInfo
{
	public string serverName;
	public string serverId;
	public string serverIp;
	public int port;
}
