// Stand-in for the PureMVC framework: Facade, Notifier, Notification, commands and Mediator.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public string Name { get; private set; }
		public object Body { get; set; }
		public string Type { get; set; }

		public Notification(string name, object body = null, string type = null)
		{
			Name = name;
			Body = body;
			Type = type;
		}
	}

	/// <summary>
	/// Keeps the command and mediator maps. A notification reaches its observers in the order they
	/// registered: a command (created anew each time) or a mediator interested in the name.
	/// </summary>
	public class Facade
	{
		protected static Facade m_instance;

		readonly Dictionary<string, Type> m_commandMap = new Dictionary<string, Type>();
		readonly Dictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();
		readonly Dictionary<string, List<object>> m_observerMap = new Dictionary<string, List<object>>();

		protected Facade() { }

		public static Facade Instance
		{
			get
			{
				if (m_instance == null) m_instance = new Facade();
				return m_instance;
			}
		}

		void AddObserver(string name, object observer)
		{
			List<object> list;
			if (!m_observerMap.TryGetValue(name, out list)) m_observerMap[name] = list = new List<object>();
			list.Add(observer);
		}

		void RemoveObserver(string name, object observer)
		{
			List<object> list;
			if (m_observerMap.TryGetValue(name, out list)) list.Remove(observer);
		}

		public void RegisterCommand(string notificationName, Type commandType)
		{
			// The observer is the name itself: it runs whatever command is mapped when notified.
			if (!m_commandMap.ContainsKey(notificationName)) AddObserver(notificationName, notificationName);
			m_commandMap[notificationName] = commandType;
		}

		public void RemoveCommand(string notificationName)
		{
			if (m_commandMap.Remove(notificationName)) RemoveObserver(notificationName, notificationName);
		}

		public bool HasCommand(string notificationName)
		{
			return m_commandMap.ContainsKey(notificationName);
		}

		public void RegisterMediator(IMediator mediator)
		{
			if (m_mediatorMap.ContainsKey(mediator.MediatorName)) return;
			m_mediatorMap[mediator.MediatorName] = mediator;
			foreach (string name in mediator.ListNotificationInterests()) AddObserver(name, mediator);
			mediator.OnRegister();
		}

		public IMediator RetrieveMediator(string mediatorName)
		{
			IMediator mediator;
			m_mediatorMap.TryGetValue(mediatorName, out mediator);
			return mediator;
		}

		public IMediator RemoveMediator(string mediatorName)
		{
			IMediator mediator;
			if (!m_mediatorMap.TryGetValue(mediatorName, out mediator)) return null;
			foreach (string name in mediator.ListNotificationInterests()) RemoveObserver(name, mediator);
			m_mediatorMap.Remove(mediatorName);
			mediator.OnRemove();
			return mediator;
		}

		public bool HasMediator(string mediatorName)
		{
			return m_mediatorMap.ContainsKey(mediatorName);
		}

		public void SendNotification(string notificationName, object body = null, string type = null)
		{
			List<object> list;
			if (!m_observerMap.TryGetValue(notificationName, out list)) return;
			INotification notification = new Notification(notificationName, body, type);
			// A copy, as observers may register or remove others while being notified.
			foreach (object observer in list.ToArray())
			{
				IMediator mediator = observer as IMediator;
				Type commandType;
				if (mediator != null)
					mediator.HandleNotification(notification);
				else if (m_commandMap.TryGetValue(notificationName, out commandType))
					((ICommand)Activator.CreateInstance(commandType)).Execute(notification);
			}
		}
	}

	public class Notifier
	{
		protected Facade Facade
		{
			get { return PureMVC.Patterns.Facade.Instance; }
		}

		public virtual void SendNotification(string notificationName, object body = null, string type = null)
		{
			Facade.SendNotification(notificationName, body, type);
		}
	}

	public class SimpleCommand : Notifier, ICommand
	{
		public virtual void Execute(INotification notification) { }
	}

	public class MacroCommand : Notifier, ICommand
	{
		public virtual void Execute(INotification notification) { }
	}

	public class Mediator : Notifier, IMediator
	{
		public const string NAME = "Mediator";

		protected string m_mediatorName;
		protected object m_viewComponent;

		public Mediator(string mediatorName = NAME, object viewComponent = null)
		{
			m_mediatorName = mediatorName;
			m_viewComponent = viewComponent;
		}

		public virtual string MediatorName
		{
			get { return m_mediatorName; }
		}

		public virtual object ViewComponent
		{
			get { return m_viewComponent; }
			set { m_viewComponent = value; }
		}

		public virtual IList<string> ListNotificationInterests()
		{
			return new List<string>();
		}

		public virtual void HandleNotification(INotification notification) { }

		public virtual void OnRegister() { }

		public virtual void OnRemove() { }
	}
}
