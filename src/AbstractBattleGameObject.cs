using UnityEngine;

/// <summary>
/// A part of the battle screen built on one node of it (not a behaviour of its own).
/// </summary>
public abstract class AbstractBattleGameObject
{
	protected GameObject viewGameObject;

	protected AbstractBattleGameObject(Transform trans)
	{
		viewGameObject = trans.gameObject;
	}

	public void Show()
	{
		viewGameObject.SetActive(true);
	}

	public void Hide()
	{
		viewGameObject.SetActive(false);
	}

	protected ModelManager modelManager
	{
		get { return ModelManager.Instance; }
	}

	protected DataManager dataManager
	{
		get { return DataManager.Instance; }
	}

	protected void SendNotification(string notificationName, object body = null)
	{
		ApplicationFacade.GetInstance().SendNotification(notificationName, body);
	}

	/// <summary>
	/// Replaces a mediator of the same name left by an earlier battle screen.
	/// </summary>
	protected void RegisterMediator(IMediator mediator)
	{
		ApplicationFacade.GetInstance().RemoveMediator(mediator.MediatorName);
		ApplicationFacade.GetInstance().RegisterMediator(mediator);
	}

	protected string GetLangValue(string key)
	{
		return DataManager.Instance.parseLanSymbol(key);
	}
}
