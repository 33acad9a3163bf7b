using PureMVC.Patterns;

/// <summary>
/// Base of the game's mediators: a name and the view it speaks for.
/// </summary>
public class BaseMediator : Mediator
{
	public BaseMediator(string mediatorName, object view) : base(mediatorName, view)
	{
	}
}
