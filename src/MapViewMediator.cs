/// <summary>
/// Mediator made by MapView; it adds no notification handling.
/// </summary>
public class MapViewMediator : BaseMediator
{
	public new const string NAME = "MapViewMediator";
	
	public MapViewMediator(object view) : base(NAME, view)
	{
		
	}
}
