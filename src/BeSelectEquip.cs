using UnityEngine;

/// <summary>
/// An equip slot that can be marked as chosen (the equip picker's cells, the source slot of
/// godly extend).
/// </summary>
public class BeSelectEquip : BaseEquip
{
	GameObject selectMark;
	
	public bool isSelected;
	
	protected override void FindChild()
	{
		base.FindChild();
		selectMark = transform.Find("Select").gameObject;
		SetSelect(false);
	}
	
	public void SetSelect(bool select)
	{
		isSelected = select;
		selectMark.SetActive(select);
	}
}
