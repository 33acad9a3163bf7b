using UnityEngine;

/// <summary>
/// One equip slot: shows an equip's icon, or nothing when empty. A click dispatches
/// "BaseEquip.MOUSE_CLICK" with this slot as TARGET.
/// </summary>
public class BaseEquip : KUIContent
{
	protected Equip.EquipInfo equipInfo;
	
	UISprite icon;
	
	public override void Awake()
	{
		FindChild();
		UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
		{
			OnMouseClick();
		};
	}
	
	protected virtual void FindChild()
	{
		icon = transform.Find("Icon").GetComponent<UISprite>();
	}
	
	public void InitItem(Equip.EquipInfo equipInfo)
	{
		this.equipInfo = equipInfo;
		if (equipInfo == null)
		{
			icon.gameObject.SetActive(false);
			return;
		}
		icon.spriteName = BagItem.GetIconId(dataManager.GetData<equipData>(equipInfo.equipId).icon);
		icon.gameObject.SetActive(true);
	}
	
	public Equip.EquipInfo GetEquipInfo()
	{
		return equipInfo;
	}
	
	public virtual void OnMouseClick()
	{
		KEventArgs args = new KEventArgs();
		args.Set("TARGET", this);
		DispatchKEvent("BaseEquip.MOUSE_CLICK", args);
	}
}
