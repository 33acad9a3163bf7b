/*
 * A simple result dialog. Awake finds its title, text list and buttons and wires both the OK and
 * close buttons to destroy the panel's GameObject, while callers fill it through SetTitle, AddText
 * and SetContent.
 */
using UnityEngine;

public class BattleResultPanel : BaseUIContent
{
	UILabel titleLabel;
	UITextList textList;
	UILabel textLabel;
	UIButton okButton;
	UIButton closeButton;
	
	public BattleResultPanel()
	{
		
	}
	
	void Awake()
	{
		Transform trans = base.transform;
		
		titleLabel = trans.FindChild("Title/Label").GetComponent<UILabel>();
		textList = trans.FindChild("Text Background").GetComponent<UITextList>();
		okButton = trans.FindChild("Grid/OK Button").GetComponent<UIButton>();
		closeButton = trans.FindChild("Close Button").GetComponent<UIButton>();
		
		UIEventListener.Get(okButton.gameObject).onClick = OnOKButtnClick;
		UIEventListener.Get(closeButton.gameObject).onClick = OnCloseButtonClick;
	}
	
	public void SetTitle(string text)
	{
		titleLabel.text = text;
	}
	
	public void AddText(string text)
	{
		textList.Add(text);	
	}
	
	public void SetContent(string text)
	{
		// The scroll view label is looked up again on every call rather than once in Awake.
		textLabel = transform.Find("Scroll View/Label").GetComponent<UILabel>();
		textLabel.text = text; 
	}
	
	void OnOKButtnClick(GameObject go)
	{
		Destroy(gameObject);
	}
	
	void OnCloseButtonClick(GameObject go)
	{
		Destroy(gameObject);
	}
}
