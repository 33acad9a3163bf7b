using PureMVC.Patterns;

/// <summary>
/// Base of the game's commands: quick access to the managers, the player model and the mediators.
/// </summary>
public class BaseCommand : SimpleCommand
{
	protected ModelManager modelManager
	{
		get { return ModelManager.Instance; }
	}

	protected DataManager dataManager
	{
		get { return DataManager.Instance; }
	}

	protected PacketManager packetManager
	{
		get { return PacketManager.getInstance(); }
	}

	protected AssetManager assetManager
	{
		get { return AssetManager.GetInstances(); }
	}

	protected PlayerBasicInfoModel playerInfoModel
	{
		get { return modelManager.GetModel<PlayerBasicInfoModel>(); }
	}

	protected string GetLangValue(string key)
	{
		return dataManager.parseLanSymbol(key);
	}

	protected IMediator RetrieveMediator(string mediatorName)
	{
		return Facade.RetrieveMediator(mediatorName);
	}
}
