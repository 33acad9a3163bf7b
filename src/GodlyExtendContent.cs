/*
 * Lets the player carry godly bonuses from a source item to a receiving item and sends the
 * inheritance request. Awake looks up the slots and labels by child path and hooks clicks on the
 * source slot only; show places the passed item in the receiving slot with an empty source and
 * listens for the bag refresh that hide removes. A pick from the shared picker, a refresh and show
 * all end in UpdateView, which redraws both slots, the gold cost and the bonus text. ExtendEquip
 * sends both ids once a source is chosen.
 */
using System;
using CLProtocol;
using UnityEngine;
using System.Collections.Generic;
using Equip;


/// <summary>
/// 传承
/// </summary>
public class GodlyExtendContent : KUIContent
{
    #region  字段

    //接受装备
    public BaseEquip extendEquip;

    //被传承装备
    public BeSelectEquip beExtendEquip;

    //所需金币label
    public UILabel goldLabel;

    //增加属性label
    public UILabel attributeLabel;

    #endregion


	#region 方法

    #region 回调
    public override void Awake()
    {
        base.Awake();
        // These Find calls overwrite anything assigned to the public fields, so the child paths
        // must exist under this object.
        extendEquip = transform.Find("content/ExtendItem").GetComponent<BaseEquip>();
        beExtendEquip = transform.Find("content/BeExtendItem").GetComponent<BeSelectEquip>();
        goldLabel = transform.Find("GoldLabel").GetComponent<UILabel>();
        attributeLabel = transform.Find("AttributeLabel").GetComponent<UILabel>();
        // Only the source slot is clickable; the receiving slot holds whatever item show was
        // given.
        beExtendEquip.AddKEventListener("BaseEquip.MOUSE_CLICK", OnSelectEquip);
    }

    private void OnSelectEquip(KBaseEvent<string, KEventArgs> args)
    {
        EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
        // The picker lists non-godly items of the receiving item's part, so the receiving slot
        // must already be filled when the source slot is clicked.
        equipData ed = DataManager.Instance.GetData<equipData>(extendEquip.GetEquipInfo().equipId);
        List<Equip.EquipInfo> equips = model.getAllNotGodEquipByPart(ed.part, EquipModel.SortType.ASC);
        Params param = new Params();
        param.Set("PROTO_VO", null);
        param.Set("TARGET_EQUIPS", equips);
        param.Set("SELECTNUM", 1);
        GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ChangeEquipContent]);
        ChangeEquipContent contentPop = UIManager.Instance.PopUI(obj,param).GetComponent<ChangeEquipContent>();
        contentPop.AddKEventListener("ChangeEquipContent.EQUIP_SELECTED_V", OnSelected);
    }

    private void OnSelected(KBaseEvent<string, KEventArgs> args)
    {
        List<Equip.EquipInfo> selectedEquips = args.data.Get("TARGET_EQUIPS") as List<Equip.EquipInfo>;
        // Only a single pick is accepted; the source slot is filled here and then set again by
        // UpdateView with the same item.
        if (selectedEquips.Count == 1)
        {
            Equip.EquipInfo info = selectedEquips[0];
            beExtendEquip.InitItem(info);

            UpdateView(extendEquip.GetEquipInfo(), info);
        }
    }

    public override void show(Params param)
    {
        base.show(param);
        // The source slot is cleared on every show, so each opening starts without a source item.
        UpdateView(param.Get("PROTO_VO") as Equip.EquipInfo, null);
        ModelManager.Instance.AddModelListenner("RefreshEquipBagShow", OnRefrash);
    }

    public override void hide()
    {
        base.hide();
        ModelManager.Instance.RemoveModelListener("RefreshEquipBagShow", OnRefrash);
    }

    private void OnRefrash(KBaseEvent<string, KEventArgs> args)
    {
        EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
        // The receiving slot is always filled; the source slot stays empty until one is chosen.
        Equip.EquipInfo info = model.GetEquipInfoByAll(extendEquip.GetEquipInfo().id);
        Equip.EquipInfo beInfo = beExtendEquip.GetEquipInfo() == null ? null : model.GetEquipInfoByAll(beExtendEquip.GetEquipInfo().id);
        UpdateView(info, beInfo);
    }
    #endregion

    //更新视图
    public void UpdateView( Equip.EquipInfo equipInfo, Equip.EquipInfo beEquipInfo )
    {
        extendEquip.InitItem(equipInfo);
        beExtendEquip.InitItem(beEquipInfo);
        PlayerBasicInfoModel model = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();
        // The cost shows as -- until a source is chosen; the gold formula is only called with both
        // items present.
        string goldNum = "--";
        if (beEquipInfo != null)
        {
            goldNum = FormulaUtil.GetExtendsGlod(equipInfo, beEquipInfo).ToString();
        }
        goldLabel.text =
            HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@CurrentOwnInfo"),
                new string[] { goldNum, model.getCoin().ToString() });
        // Runs after both slots are set because it reads the items back from the slots rather than
        // from the parameters.
        UpdateGodlyAttribute();
    }

    //更新神装强化属性显示
    private void UpdateGodlyAttribute()
    {
        // The receiving item's bonuses are shown first; the source item's bonuses are shown only
        // when the receiver has none. If neither has any, the label is empty.
        attributeLabel.text = string.Empty;
        // A godly id above 0 is treated as the item having at least one godly bonus.
        int ids = EquipModel.GetGodlyId(extendEquip.GetEquipInfo());
        if (ids > 0)
        {
            UpdateGodlyInfo(extendEquip.GetEquipInfo());
        }
        else
        {
            ids = EquipModel.GetGodlyId(beExtendEquip.GetEquipInfo());
            if (ids > 0)
            {
                UpdateGodlyInfo(beExtendEquip.GetEquipInfo());
            }
        }
    }

    private void UpdateGodlyInfo(Equip.EquipInfo equipInfo)
    {
        int level = 1;
        attributeLabel.text = string.Empty;
        // attrAdd is a comma list with one value per star level; the level picks an entry and the
        // value is divided by 100 for a percent, e.g. level 2 of "100,250,400" gives 250 / 100 =
        // 2.5%, and a level of 0 counts as 1.
        if (equipInfo.godlyAttrId != 0)
        {
			level = equipInfo.starLevel > 0 ? equipInfo.starLevel : 1;
            godlyAttrData gad = dataManager.GetData<godlyAttrData>(equipInfo.godlyAttrId);
            string[] attr = gad.attrAdd.Split(",".ToCharArray());
			// Unlike the merge panel, the name key is built from the attribute id itself rather
			// than from the row's attrType.
			attributeLabel.text = GetLangValue("@AttrName_" + equipInfo.godlyAttrId) + "+" + float.Parse(attr[level - 1]) / 100f + "%";
            if (equipInfo.godlyAttrId2 != 0)
            {
                // A newline separates the lines only when a second attribute follows.
                attributeLabel.text += "\n";
            }
        }
        if (equipInfo.godlyAttrId2 != 0)
        {
			level = equipInfo.starLevel2 > 0 ? equipInfo.starLevel2 : 1;
            godlyAttrData gad = dataManager.GetData<godlyAttrData>(equipInfo.godlyAttrId2);
            string[] attr = gad.attrAdd.Split(",".ToCharArray());
			attributeLabel.text += GetLangValue("@AttrName_" + equipInfo.godlyAttrId2) + "+" + float.Parse(attr[level - 1]) / 100f+ "%\n";
        }
    }

    /// <summary>
    /// Returns a red star-level line for the first attribute if the item has one, otherwise for the
    /// second; a level of 0 shows as 1.
    /// </summary>
    public string GetGodlyAttrNum(Equip.EquipInfo equipInfo)
    {
        if (equipInfo.godlyAttrId > 0)
        {
            return "[ff0000]" +
                   GetLangValueByParams("@GodlyStarLevel",
                       (equipInfo.starLevel == 0 ? 1 : equipInfo.starLevel).ToString()) + "\n";
        }
        
        return "[ff0000]" +
                   GetLangValueByParams("@GodlyStarLevel",
                       (equipInfo.starLevel2 == 0 ? 1 : equipInfo.starLevel2).ToString()) + "\n";
    }


    // Update is called once per frame
    void Update()
    {
	
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Close()
    {
        UIManager.Instance.HidePop(gameObject);
    }
    /// <summary>
    /// 传承
    /// </summary>
    public void ExtendEquip()
    {
        // Without a chosen source only a notice is shown and nothing is sent.
        if (beExtendEquip.GetEquipInfo() != null)
        {
            int needReputation = -1;
            PlayerBasicInfoModel playerModel =
                GetModel<PlayerBasicInfoModel>();
            if (needReputation < playerModel.getReputationValue())
            {
                EquipOpr.HPEquipExtend packet = new EquipOpr.HPEquipExtend();
                // equipId takes the receiving slot's item and extendedEquipId the source slot's
                // item.
                packet.equipId = extendEquip.GetEquipInfo().id;
                packet.extendedEquipId = beExtendEquip.GetEquipInfo().id;

                PacketManager.getInstance().sendProto(5007, packet);

                // The loading indicator starts after the send, as in the other godly panels.
                LoadingMCManager.Instance.StartLoading(EquipOprCommand.EQUIP_LOADINGNAME);
            }
            else
            {
                NoticeManager.Instance.PushNoticeList(new List<string>() { "声望不足，不能传承！" });
            }
        }
        else
        {
            NoticeManager.Instance.PushNoticeList(new List<string>() { "没有选择被传承装备，不能传承！" });
        }
    }
	#endregion
}
