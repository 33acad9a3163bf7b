using UnityEngine;

/// <summary>
/// Popup with a title, a text and an OK button. A confirm panel (one given an onOKButtonClick)
/// also has a cancel button; "hideButton" leaves it without buttons.
/// </summary>
public class TipPanel : BaseUIContent
{
	public delegate void OKButtoClickDelegate();
	
	public UILabel titleLabel;
	public UILabel textLabel;
	public GameObject okButton;
	public GameObject cancelButton;
	
	OKButtoClickDelegate onOKButtonClick;
	
	public override void show(Params param)
	{
		base.show(param);
		titleLabel.text = param.Get("title") as string ?? string.Empty;
		textLabel.text = param.Get("text") as string;
		onOKButtonClick = param.Get("onOKButtonClick") as OKButtoClickDelegate;
		
		bool hideButton = param.ExistKey("hideButton");
		okButton.SetActive(!hideButton);
		cancelButton.SetActive(!hideButton && onOKButtonClick != null);
	}
	
	public void OnOKButtonClick()
	{
		if (onOKButtonClick != null)
		{
			onOKButtonClick();
		}
		ClosePop();
	}
	
	public void OnCancelButtonClick()
	{
		ClosePop();
	}
}
