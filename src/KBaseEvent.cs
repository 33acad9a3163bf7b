/// <summary>
/// What an event listener receives: the event's arguments.
/// </summary>
public class KBaseEvent<TKey, TArgs>
{
	public TArgs data;

	public KBaseEvent(TArgs data)
	{
		this.data = data;
	}
}
