using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equip picker: lists TARGET_EQUIPS, lets up to SELECTNUM of them be chosen (SELECTLIST
/// starts chosen) and on OK dispatches "ChangeEquipContent.EQUIP_SELECTED_V" with the chosen
/// ones, in list order, as TARGET_EQUIPS.
/// </summary>
public class ChangeEquipContent : KUIContent
{
	public UIGrid grid;
	public GameObject itemPref;
	
	List<BeSelectEquip> items = new List<BeSelectEquip>();
	int selectNum;
	
	public override void show(Params param)
	{
		base.show(param);
		selectNum = (int)param.Get("SELECTNUM");
		List<Equip.EquipInfo> selectList = param.Get("SELECTLIST") as List<Equip.EquipInfo>;
		
		foreach (Equip.EquipInfo info in param.Get("TARGET_EQUIPS") as List<Equip.EquipInfo>)
		{
			BeSelectEquip item = NGUITools.AddChild(grid.gameObject, itemPref).GetComponent<BeSelectEquip>();
			item.InitItem(info);
			item.SetSelect(selectList != null && selectList.Exists(e => e.id == info.id));
			item.AddKEventListener("BaseEquip.MOUSE_CLICK", OnItemClick);
			items.Add(item);
		}
		grid.repositionNow = true;
	}
	
	/// <summary>
	/// A click unmarks a chosen item, or marks it while fewer than SELECTNUM are chosen.
	/// </summary>
	private void OnItemClick(KBaseEvent<string, KEventArgs> args)
	{
		BeSelectEquip item = args.data.Get("TARGET") as BeSelectEquip;
		if (item.isSelected || items.FindAll(i => i.isSelected).Count < selectNum)
		{
			item.SetSelect(!item.isSelected);
		}
	}
	
	public void OnOKButtonClick()
	{
		KEventArgs args = new KEventArgs();
		args.Set("TARGET_EQUIPS", items.FindAll(i => i.isSelected).ConvertAll(i => i.GetEquipInfo()));
		DispatchKEvent("ChangeEquipContent.EQUIP_SELECTED_V", args);
		ClosePop();
	}
	
	public void Close()
	{
		ClosePop();
	}
}
