/*
 * Equipment slot on a character screen that opens one of two pop-ups when clicked and can show a
 * "new" effect. InitItem stores the character before handing the item to the base class, because a
 * click on an empty slot needs that character's profession. FindChild finds the effect and hides
 * it; UpdateNewEffect turns it on, and a click turns it off.
 */
using UnityEngine;
using Equip;
using Player;

/// <summary>
/// 武将装备item
/// </summary>
public class RoleEquipItem : BaseEquip
{

    private GameObject newEquipEffect;
    private RoleInfo roleInfo;
    public override void OnMouseClick()
    {
        base.OnMouseClick();
        OnClickItem();
        if (newEquipEffect.activeSelf)
        {
            newEquipEffect.SetActive(false);
        }
    }

    public void InitItem(EquipInfo equipInfo, RoleInfo roleInfo)
    {
        this.roleInfo = roleInfo;
        base.InitItem(equipInfo);
    }

	public void OnClickItem()
	{
        base.OnMouseClick();
		EquipModel  model = ModelManager.Instance.GetModel<EquipModel>();

        if (equipInfo == null)
        {
            // An empty slot lists items for the part given by this GameObject's name parsed as an
            // int, so the slot object must be named with a number.
            System.Collections.Generic.List<EquipInfo> equips = model.getEquipByPartAndProf(int.Parse(name), roleInfo.prof);
            Params param = new Params();
            param.Set("PROTO_VO", equipInfo);
            param.Set("TARGET_EQUIPS", equips);
            param.Set("SELECTNUM", 0);
            param.Set("ROLEINFO", roleInfo);
            GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ChangeEquipContent]);
            UIManager.Instance.PopUI(obj, param);
        }
        else
        {
            Params param = new Params();
            param.Set("PROTO_VO", equipInfo);
			// A filled slot opens the equipment operation pop-up in Equip mode for this character
			// instead of the picker.
			param.Set("TYPE", EquipOpContent.OpenType.Equip);
            param.Set("ROLEINFO", roleInfo);
            GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.EquipOpContent]);
            UIManager.Instance.PopUI(obj, param);
        }
	}

    /// <summary>
    /// 是否显示新装备特效
    /// </summary>
    public void UpdateNewEffect(bool isNew)
    {
        newEquipEffect.SetActive(isNew);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    protected override void FindChild()
    {
        base.FindChild();
        newEquipEffect = transform.Find("new_mc").gameObject;
        // The effect stays hidden until UpdateNewEffect turns it on.
        newEquipEffect.SetActive(false);
    }
}
