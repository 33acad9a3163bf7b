using UnityEngine;

/// <summary>
/// The map panel of the battle screen; it replaces the battle content while shown.
/// </summary>
public class MapView : AbstractBattleGameObject
{
	public MapView(Transform trans) : base(trans)
	{
		RegisterMediator(new MapViewMediator(this));
	}
}
