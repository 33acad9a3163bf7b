/// <summary>
/// What an event listener receives: the event name and its arguments.
/// </summary>
public class KBaseEvent<TKey, TArgs>
{
	public TKey type;
	public TArgs data;

	public KBaseEvent(TKey type, TArgs data)
	{
		this.type = type;
		this.data = data;
	}
}
