// Stand-in for the PureMVC framework: the interfaces the game's commands and mediators use.
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		object Body { get; }
	}

	public interface ICommand
	{
		void Execute(INotification notification);
	}

	public interface IMediator
	{
		string MediatorName { get; }
		IList<string> ListNotificationInterests();
		void HandleNotification(INotification notification);
	}
}
