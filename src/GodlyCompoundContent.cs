/*
 * Lets the player pick two godly items, previews the bonuses and costs of merging them, and sends
 * the merge request. show fills both slots from the passed parameters, hooks clicks on each slot
 * and listens for the bag refresh event that hide removes again. Clicking a slot opens the shared
 * equipment picker, filtered by the item in the other slot, and the picked item is written back
 * through UpdateView, which redraws the slots and all labels. OnCompound checks both slots, coin
 * and reputation before SendCompound builds the packet and starts the loading indicator.
 */
using UnityEngine;
using System.Collections.Generic;
using Equip;


/// <summary>
/// 合成
/// </summary>
public class GodlyCompoundContent : KUIContent
{
    #region 字段
    //被合成装备
	public BaseEquip compoundEquip;

	//被合成道具
	public BaseEquip beCompoundEquip;

    //属性label
	public UILabel attributeLabel;
	
	/// <summary>
	/// Holds the bonus line for the item in beCompoundEquip; it is hidden whenever either slot is
	/// empty.
	/// </summary>
	public UILabel beAttributeLabel;

    //合成后属性
	public UILabel AfterAttrLabel;

    //合成所需金币
	public UILabel CoinNumLabel;

    //合成所需声望label
	public UILabel RepuNumLabel;

    //增加属性上限提示label
    public GameObject txtObj;

    #endregion


    #region 方法

    public override void Awake()
    {
        base.Awake();
    }

	//初始化方法
	public override void show(Params param)
	{
        base.show(param);
        // The TARGET entry fills the receiving slot; a null for either entry leaves that slot
        // empty and hides its labels.
        UpdateView(param.Get("TARGET") as Equip.EquipInfo, param.Get(string.Empty) as Equip.EquipInfo);
		// Both slots share OnSelectEquip, which tells them apart by comparing the clicked
		// component with the two fields.
		beCompoundEquip.AddKEventListener("BaseEquip.MOUSE_CLICK", OnSelectEquip);
        compoundEquip.AddKEventListener("BaseEquip.MOUSE_CLICK", OnSelectEquip);

        // The bag refresh lets the preview follow merge results; hide removes the same handler, so
        // the two calls must stay paired.
        ModelManager.Instance.AddModelListenner("RefreshEquipBagShow", OnCompoundComplete);
	}

    public override void hide()
    {
        base.hide();

        // The event name and handler must match the ones used in show, or the listener stays
        // attached after the panel is hidden.
        ModelManager.Instance.RemoveModelListener("RefreshEquipBagShow", OnCompoundComplete);
    }

	/// <summary>
	/// Both items are looked up again by id so that the labels show their updated bonuses and costs
	/// after the merge; an empty slot stays empty.
	/// </summary>
	private void OnCompoundComplete(KBaseEvent<string, KEventArgs> args)
	{
		EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
		Equip.EquipInfo equipInfo = compoundEquip.GetEquipInfo() == null ? null : model.GetEquipInfoByAll(compoundEquip.GetEquipInfo().id);
		Equip.EquipInfo beEquipInfo = beCompoundEquip.GetEquipInfo() == null ? null : model.GetEquipInfoByAll(beCompoundEquip.GetEquipInfo().id);
		UpdateView(equipInfo, beEquipInfo);
	}

	private void OnSelectEquip(KBaseEvent<string, KEventArgs> args)
	{
		// The clicked slot arrives in the event data under TARGET and is compared by reference
		// with the two slot fields.
		BaseEquip baseEquip = (args.data.Get("TARGET")) as BaseEquip;
	    // Candidates are filtered by the item in the opposite slot, so a pick must suit what is
	    // already placed there.
	    BaseEquip otherEquip =  baseEquip == beCompoundEquip ? compoundEquip : beCompoundEquip;
        EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
        // When the other slot is empty the part filter is 0, and the godly id and reference item
        // below are taken from a null info.
        int part = otherEquip.GetEquipInfo() != null ? dataManager.GetData<equipData>(otherEquip.GetEquipInfo().equipId).part : 0;
		
		List<Equip.EquipInfo> equips = model.getAllGodlyEquipByPart(part,EquipModel.GetGodlyId(otherEquip.GetEquipInfo()),EquipModel.SortType.ASC,otherEquip.GetEquipInfo());
		
		Params param = new Params();
		// PROTO_VO carries the clicked slot's current item, which is null for an empty slot;
		// SELECTNUM 1 asks for a single pick.
		param.Set("PROTO_VO", baseEquip.GetEquipInfo());
		param.Set("TARGET_EQUIPS", equips);
		param.Set("SELECTNUM", 1);
		GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ChangeEquipContent]);
		ChangeEquipContent contentPop = UIManager.Instance.PopUI(obj,param).GetComponent<ChangeEquipContent>();
        // Each branch registers a handler that puts the pick into the clicked slot while keeping
        // the other slot's current item, so the choice goes through UpdateView and the costs are
        // repriced.
        if (baseEquip == compoundEquip)
        {
            contentPop.AddKEventListener("ChangeEquipContent.EQUIP_SELECTED_V", selectArgs =>
            {
                List<Equip.EquipInfo> selectedEquips = selectArgs.data.Get("TARGET_EQUIPS") as List<Equip.EquipInfo>;
                // Any selection count other than exactly one is ignored and both slots stay as
                // they were.
                if (selectedEquips.Count == 1)
                {
                    Equip.EquipInfo info = selectedEquips[0];
                    UpdateView(info, beCompoundEquip.GetEquipInfo());
                }

            });
        }
        else
        {
            contentPop.AddKEventListener("ChangeEquipContent.EQUIP_SELECTED_V", selectArgs =>
            {
                List<Equip.EquipInfo> selectedEquips = selectArgs.data.Get("TARGET_EQUIPS") as List<Equip.EquipInfo>;
                if (selectedEquips.Count == 1)
                {
                    Equip.EquipInfo info = selectedEquips[0];
                    UpdateView(compoundEquip.GetEquipInfo(), info);
                }
            });
        }
	}
    private void OnSelected(KBaseEvent<string, KEventArgs> args)
    {
        List<Equip.EquipInfo> selectedEquips = args.data.Get("TARGET_EQUIPS") as List<Equip.EquipInfo>;

        if (selectedEquips.Count == 1)
        {
            Equip.EquipInfo info = selectedEquips[0];

            beCompoundEquip.InitItem(info);
        }
    }
    //选择合成按钮事件
    public void OnCompound()
    {
        // Both slots must be filled; otherwise a notice is shown and nothing is sent.
        if (beCompoundEquip.GetEquipInfo() == null || compoundEquip.GetEquipInfo() == null)
        {
            NoticeManager.Instance.pushNotice(GetLangValue("@PlzSelectCompoundTarget"));
            return;
        }
		
		long mCoin = GetModel<PlayerBasicInfoModel>().getCoin();
		
		// Uses the same formula as the preview in UpdateView, so the coin label's color matches
		// the outcome of this check.
		int needCoin = FormulaUtil.GetCompoundCoin(compoundEquip.GetEquipInfo(),beCompoundEquip.GetEquipInfo());
		
		if (needCoin > mCoin)
		{
			NoticeManager.Instance.pushNotice(GetLangValue("@CoinNotEnough"));
            return;
		}
		
		int reputationNum = GetModel<PlayerBasicInfoModel>().getReputationValue();
		
		// The reputation requirement is a fixed 2000, the same figure UpdateView shows; changing
		// one without the other makes the label disagree with this check.
		int needReputation = 2000;
		
		if(needReputation > reputationNum)
		{
			NoticeManager.Instance.pushNotice(GetLangValue("@ReputationNotEnough"));
            return;
		}

        // Reached only when both slots are filled and both coin and reputation suffice.
        SendCompound();
    }

    //发送合成命令
    public void SendCompound()
    {
        EquipOpr.HPEquipCompound packet = new EquipOpr.HPEquipCompound();
        // The item in beCompoundEquip goes in fromEquipId and the item in compoundEquip in
        // toEquipId.
        packet.fromEquipId = beCompoundEquip.GetEquipInfo().id;
        packet.toEquipId = compoundEquip.GetEquipInfo().id;

        PacketManager.getInstance().sendProto(5031,packet);

        // The loading indicator starts right after the send; nothing in this class stops it.
        LoadingMCManager.Instance.StartLoading(EquipOprCommand.EQUIP_LOADINGNAME);
    }

    //更新界面
    private void UpdateView(Equip.EquipInfo equipInfo, Equip.EquipInfo beEquipInfo)
    {
        // Both slots are redrawn first, even with null, so an empty slot appears empty before the
        // labels are decided.
        compoundEquip.InitItem(equipInfo);
        beCompoundEquip.InitItem(beEquipInfo);
        // Three cases: with no receiving item all attribute labels and the hint are hidden; with
        // only the receiving item just its label shows; with both, both labels, the merged preview
        // and the costs are filled.
        if (equipInfo != null)
        {
			GameUtil.UpdateActive2Object(attributeLabel.gameObject,true);
            if (beEquipInfo != null)
            {
                GameUtil.UpdateActive2Object(beAttributeLabel.gameObject, true);
                GameUtil.UpdateActive2Object(txtObj, true);
                // The bonus rows are chosen by the receiving item's part, not by the attribute ids
                // on either item.
                equipData baseEquipData = dataManager.GetData<equipData>(equipInfo.equipId);

                godlyAttrData baseAttrInfo;
                godlyAttrData beAttrInfo;

                // If the receiving item already has a second attribute, its label shows the part's
                // attribute 2 and the other label attribute 1; otherwise the order is reversed.
                if (equipInfo.godlyAttrId2 != 0 )
                {
                    baseAttrInfo =
                        dataManager.GetData<godlyAttrData>(FormulaUtil.GetGodlyAttrIdByPart(baseEquipData.part, 2));
                    beAttrInfo =
                        dataManager.GetData<godlyAttrData>(FormulaUtil.GetGodlyAttrIdByPart(baseEquipData.part, 1));

                    attributeLabel.text = GetLangValue("@AttrName_" + baseAttrInfo.attrType) + "+" +
                                          GameUtil.GetGodlyAttrNum(baseAttrInfo.basicArtrType, baseAttrInfo.attrShowType);
                    beAttributeLabel.text = GetLangValue("@AttrName_" + beAttrInfo.attrType) + "+" +
                                            GameUtil.GetGodlyAttrNum(beAttrInfo.basicArtrType, beAttrInfo.attrShowType);
                }
                else
                {
                    baseAttrInfo =
                        dataManager.GetData<godlyAttrData>(FormulaUtil.GetGodlyAttrIdByPart(baseEquipData.part, 1));
                    beAttrInfo =
                        dataManager.GetData<godlyAttrData>(FormulaUtil.GetGodlyAttrIdByPart(baseEquipData.part, 2));

                    attributeLabel.text = GetLangValue("@AttrName_" + baseAttrInfo.attrType) + "+" +
                                          GameUtil.GetGodlyAttrNum(baseAttrInfo.basicArtrType, baseAttrInfo.attrShowType);
                    beAttributeLabel.text = GetLangValue("@AttrName_" + beAttrInfo.attrType) + "+" +
                                            GameUtil.GetGodlyAttrNum(beAttrInfo.basicArtrType, beAttrInfo.attrShowType);
                }
                // The merged preview is the two bonus lines stacked, receiving item first.
                AfterAttrLabel.text = attributeLabel.text + "\n" + beAttributeLabel.text;


                int needCoin = FormulaUtil.GetCompoundCoin(equipInfo, beEquipInfo);
                long mCoin = GetModel<PlayerBasicInfoModel>().getCoin();
                // [ff0000] and [00ff00] are NGUI color tags: red when the cost exceeds the
                // balance, green otherwise, e.g. a cost of 500 against 300 coins shows red.
                string coinColor = needCoin > mCoin ? "[ff0000]" : "[00ff00]";

                CoinNumLabel.text = coinColor +
                                    GetLangValueByParams("@CurrentOwnInfo", needCoin.ToString(), mCoin.ToString());

                int mReputation = GetModel<PlayerBasicInfoModel>().getReputationValue();
                // coinColor is reused for the reputation color, checked against the same fixed
                // 2000 as in OnCompound.
                coinColor = 2000 > mReputation ? "[ff0000]" : "[00ff00]";
                RepuNumLabel.text = coinColor +
                                    GetLangValueByParams("@CurrentOwnInfo", "2000", mReputation.ToString());

            }
            else
            {
                // With only the receiving item, the coin and reputation labels keep whatever text
                // they held before.
                GameUtil.UpdateActive2Object(beAttributeLabel.gameObject, false);
                GameUtil.UpdateActive2Object(txtObj, false);
            }

		}
		else
		{
		    GameUtil.UpdateActive2Object(attributeLabel.gameObject, false);
            GameUtil.UpdateActive2Object(beAttributeLabel.gameObject, false);
            GameUtil.UpdateActive2Object(txtObj, false);
        }
    }

    // Update is called once per frame
    void Update()
    {
	
    }
	#endregion
}
