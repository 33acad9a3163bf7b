/// <summary>
/// Events between screens (server list, guide), kept apart from the model events.
/// </summary>
public class MessegeCenter : KDispatcher
{
	public static readonly MessegeCenter Instance = new MessegeCenter();

	public static MessegeCenter instance
	{
		get { return Instance; }
	}
}
