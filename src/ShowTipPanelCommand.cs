using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// Pops TipPanel for "ShowConfirmPanel" (title, text, onOKButtonClick), "ShowAlert" (text) and
/// "ShowTipPanel" (title, text, hideButton); the Params go to the panel as they are.
/// </summary>
public class ShowTipPanelCommand : BaseCommand
{
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		GameObject obj = assetManager.GetGameObject(UIManager.POP_Path[UIManager.PopName.TipPanel]);
		UIManager.Instance.PopUI(obj, notification.Body as Params);
	}
}
