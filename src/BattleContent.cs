using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle content: the challenge tip, the map name, the battle log and the tip button.
/// </summary>
public class BattleContent : AbstractBattleGameObject
{
	UILabel tipLabel;
	UILabel mapNameLabel;
	UITextList battleLog;
	GameObject tipButton;
	
	List<string> lines = new List<string>();
	
	public BattleContent(Transform trans) : base(trans)
	{
		tipLabel = trans.FindChild("Tip Label").GetComponent<UILabel>();
		mapNameLabel = trans.FindChild("Map Name Label").GetComponent<UILabel>();
		battleLog = trans.FindChild("Battle Log").GetComponent<UITextList>();
		tipButton = trans.FindChild("Tip Button").gameObject;
		
		HideTip();
	}
	
	public void ShowTip(string text)
	{
		tipLabel.text = text;
		tipLabel.gameObject.SetActive(true);
	}
	
	public void HideTip()
	{
		tipLabel.gameObject.SetActive(false);
	}
	
	public void SetMapName(string mapName)
	{
		mapNameLabel.text = mapName;
	}
	
	public void ShowMapName()
	{
		mapNameLabel.gameObject.SetActive(true);
	}
	
	public void HideMapName()
	{
		mapNameLabel.gameObject.SetActive(false);
	}
	
	public void AddText(string text)
	{
		lines.Add(text);
		battleLog.Add(text);
	}
	
	public void RemoveLastText()
	{
		lines.RemoveAt(lines.Count - 1);
		Refill();
	}
	
	public void ReplaceLast(string text)
	{
		RemoveLastText();
		AddText(text);
	}
	
	// UITextList only appends, so a change to the last line rebuilds it from the kept lines.
	void Refill()
	{
		battleLog.Clear();
		foreach (string line in lines)
		{
			battleLog.Add(line);
		}
	}
	
	public void ShowTipButton()
	{
		tipButton.SetActive(true);
	}
	
	public void HideTipButton()
	{
		tipButton.SetActive(false);
	}
	
	/// <summary>
	/// Runs one second after the battle view is shown: a guide at step 3 phase 1 (the battle tab
	/// was clicked) moves on to phase 2, so hiding the view no longer restarts step 3.
	/// </summary>
	public void ExcuteStep3CallBack(bool isOver, float leftTime)
	{
		if (isOver && GuideManager.Instance.HasStep(3) == 1)
		{
			GuideManager.Instance.EndStep(3, 2);
		}
	}
}
