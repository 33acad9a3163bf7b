/*
 * Hides the battle statistics display on the battle view mediator, and does nothing when that
 * mediator is not available.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class HideBattleStat : BaseBattleCommand
{
	public const string NAME = "HideBattleStat";
	
	public HideBattleStat() : base()
	{
	}

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		if (battleViewMediator != null)
		{
			battleViewMediator.HideBattleStat();
		}
	}
}
