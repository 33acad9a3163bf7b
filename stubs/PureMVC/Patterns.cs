// Stand-in for the PureMVC framework: Facade, Notifier, Notification, commands and Mediator.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public string Name { get; private set; }
		public object Body { get; private set; }

		public Notification(string name, object body)
		{
			Name = name;
			Body = body;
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

		public void RegisterCommand(string notificationName, Type commandType)
		{
			// The observer is the name itself: it runs whatever command is mapped when notified.
			if (!m_commandMap.ContainsKey(notificationName)) AddObserver(notificationName, notificationName);
			m_commandMap[notificationName] = commandType;
		}

		/// <summary>
		/// Unlike PureMVC, which calls the mediator's OnRegister once it is registered and OnRemove
		/// once it is removed, this stub calls neither.
		/// </summary>
		public void RegisterMediator(IMediator mediator)
		{
			if (m_mediatorMap.ContainsKey(mediator.MediatorName)) return;
			m_mediatorMap[mediator.MediatorName] = mediator;
			foreach (string name in mediator.ListNotificationInterests()) AddObserver(name, mediator);
		}

		public IMediator RetrieveMediator(string mediatorName)
		{
			IMediator mediator;
			m_mediatorMap.TryGetValue(mediatorName, out mediator);
			return mediator;
		}

		public void RemoveMediator(string mediatorName)
		{
			IMediator mediator;
			if (!m_mediatorMap.Remove(mediatorName, out mediator)) return;
			foreach (string name in mediator.ListNotificationInterests()) m_observerMap[name].Remove(mediator);
		}

		public void SendNotification(string notificationName, object body = null)
		{
			List<object> list;
			if (!m_observerMap.TryGetValue(notificationName, out list)) return;
			INotification notification = new Notification(notificationName, body);
			// A copy, as observers may register or remove others while being notified.
			foreach (object observer in list.ToArray())
			{
				IMediator mediator = observer as IMediator;
				if (mediator != null)
					mediator.HandleNotification(notification);
				else
					((ICommand)Activator.CreateInstance(m_commandMap[notificationName])).Execute(notification);
			}
		}
	}

	public class Notifier
	{
		protected Facade Facade
		{
			get { return PureMVC.Patterns.Facade.Instance; }
		}

		public void SendNotification(string notificationName, object body = null)
		{
			Facade.SendNotification(notificationName, body);
		}
	}

	public class SimpleCommand : Notifier, ICommand
	{
		public virtual void Execute(INotification notification) { }
	}

	public class MacroCommand : Notifier, ICommand
	{
		/// <summary>
		/// Does nothing in this stub, unlike PureMVC's MacroCommand, whose Execute runs in turn
		/// each subcommand added in InitializeMacroCommand.
		/// </summary>
		public virtual void Execute(INotification notification) { }
	}

	public class Mediator : Notifier, IMediator
	{
		public const string NAME = "Mediator";

		protected object m_viewComponent;

		public Mediator(string mediatorName, object viewComponent = null)
		{
			MediatorName = mediatorName;
			m_viewComponent = viewComponent;
		}

		public string MediatorName { get; private set; }

		public virtual IList<string> ListNotificationInterests()
		{
			return new List<string>();
		}

		public virtual void HandleNotification(INotification notification) { }
	}
}
