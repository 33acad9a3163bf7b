/*
 * Shows the battle statistics display on the battle view mediator, and skips the call when that
 * mediator is not available.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 显示战斗统计命令。
/// </summary>
public class ShowBattleStat : BaseBattleCommand
{
	public const string NAME = "ShowBattleStat";
	
	public ShowBattleStat() : base()
	{
	}

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		if (battleViewMediator != null)
		{
			battleViewMediator.ShowBattleStat();
		}
	}
}
