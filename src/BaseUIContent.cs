using UnityEngine;

/// <summary>
/// Base of the screens and popups: show/hide, the mediator, and quick access to the facade,
/// the models and the language table.
/// </summary>
public class BaseUIContent : MonoBehaviour
{
	public IMediator m_mediator;

	public virtual void show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Popups get their values here; without an override it shows the screen.
	/// </summary>
	public virtual void show(Params param)
	{
		show();
	}

	public virtual void hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Called before the screen's object is destroyed: removes its mediator.
	/// </summary>
	public virtual void Destroy()
	{
		if (m_mediator != null)
		{
			RemoveMediator(m_mediator);
		}
	}

	/// <summary>
	/// With replace, a mediator already registered under the same name (of an older copy of the
	/// screen) is removed first; otherwise the one registered stays.
	/// </summary>
	public void RegisterMediator(IMediator mediator, bool replace)
	{
		m_mediator = mediator;
		if (replace)
		{
			ApplicationFacade.GetInstance().RemoveMediator(mediator.MediatorName);
		}
		ApplicationFacade.GetInstance().RegisterMediator(mediator);
	}

	public void RemoveMediator(IMediator mediator)
	{
		ApplicationFacade.GetInstance().RemoveMediator(mediator.MediatorName);
	}

	public void SendNotification(string notificationName, object body = null)
	{
		ApplicationFacade.GetInstance().SendNotification(notificationName, body);
	}

	/// <summary>
	/// Closes this popup for good (PopUI makes a new one each time).
	/// </summary>
	public void ClosePop()
	{
		UIManager.Instance.HidePop(gameObject, true);
	}

	public T GetModel<T>() where T : BaseModel, new()
	{
		return ModelManager.Instance.GetModel<T>();
	}

	public DataManager dataManager
	{
		get { return DataManager.Instance; }
	}

	public string GetLangValue(string key)
	{
		return DataManager.Instance.parseLanSymbol(key);
	}

	/// <summary>
	/// The language text of key with its {0}, {1}, ... filled from values.
	/// </summary>
	public string GetLangValueByParams(string key, params string[] values)
	{
		return HTMLTextParser.FillParams(GetLangValue(key), values);
	}

	/// <summary>
	/// The T of the first object named name under parent, at any depth.
	/// </summary>
	public T GetComponentInChildrenByName<T>(GameObject parent, string name) where T : Component
	{
		foreach (Transform child in parent.transform)
		{
			T found = child.name == name ? child.GetComponent<T>() : null;
			if (found == null)
			{
				found = GetComponentInChildrenByName<T>(child.gameObject, name);
			}
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
