using UnityEngine;

/// <summary>
/// The map panel of the battle screen; it replaces the battle content while shown.
/// </summary>
public class MapView : AbstractBattleGameObject
{
	MapViewMediator mediator;
	
	public MapView(Transform trans) : base(trans)
	{
		mediator = new MapViewMediator(this);
		RegisterMediator(mediator);
	}
}
