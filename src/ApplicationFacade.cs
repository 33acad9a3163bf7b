using PureMVC.Patterns;

/// <summary>
/// The game's facade; the "Startup" notification runs InitCommand.
/// </summary>
public class ApplicationFacade : Facade
{
	protected ApplicationFacade()
	{
		RegisterCommand("Startup", typeof(InitCommand));
	}

	public static ApplicationFacade GetInstance()
	{
		if (!(m_instance is ApplicationFacade))
		{
			m_instance = new ApplicationFacade();
		}
		return (ApplicationFacade)m_instance;
	}
}
