/*
 * Lets the player feed up to six godly items into one target godly item, showing its star
 * experience and the coin cost, and sends the swallow request. Awake builds a dictionary of six
 * source slots keyed 1 to 6 and hooks each slot's click; show clears all six, places the passed
 * target and listens for two refresh events that hide removes. Source slots are filled by the
 * picker or by AutoChooseEquip and cleared by clicking a filled slot. UpdateView redraws the
 * experience bars and prices whatever the source slots hold at that moment, so slots are filled
 * before it is called.
 */
using CLProtocol;
using UnityEngine;
using System.Collections.Generic;
using Equip;


/// <summary>
/// 吞噬
/// </summary>
public class GodlySwallowContent : KUIContent
{
    #region 字段
    //吞噬装备
    BaseEquip swallowEquip;

    //被吞噬装备
	private Dictionary<int, BaseEquip> beSwallowEquips;
    
    //进度条
	private GameObject godlyExpbar1;

	/// <summary>
	/// Bar for the second godly attribute; godlyExpbar1 serves the first.
	/// </summary>
	private GameObject godlyExpbar2;

    //吞噬所需铜钱
	private UILabel coinLabel;

    //属性
	private UILabel attributeLabel;
    #endregion

    #region 

    public override void Awake()
    {
        base.Awake();
		// Keys run from 1 to 6 to match the child names BeSwallowItem1 to BeSwallowItem6; every
		// loop in this class walks that same range.
		beSwallowEquips = new Dictionary<int, BaseEquip>();
		godlyExpbar1 = transform.Find("GodlyExpbar1").gameObject;
		godlyExpbar2 = transform.Find("GodlyExpbar2").gameObject;
		swallowEquip = transform.Find("content/SwallowItem").GetComponent<BaseEquip>();
		coinLabel = transform.Find("content/CoinLabel").GetComponent<UILabel>();
		for (int i = 1; i <= 6; i++) {
			beSwallowEquips.Add(i, transform.Find("content/BeSwallowItem"+i).GetComponent<BaseEquip>());
			beSwallowEquips[i].AddKEventListener("BaseEquip.MOUSE_CLICK", OnSelectEquip);
		}
    }

	private void OnSelectEquip(KBaseEvent<string, KEventArgs> args)
	{
		BaseEquip beSwaEquip = (args.data.Get("TARGET")) as BaseEquip;
		// Clicking an empty slot opens the picker; clicking a filled slot clears it and reprices.
		if (beSwaEquip.GetEquipInfo() == null) {
			EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
			// Items already in the slots go to the picker as SELECTLIST, alongside a pick limit of
			// 6 that matches the slot count.
			List<Equip.EquipInfo> selectEquips = new List<Equip.EquipInfo>();
			for (int i = 1; i <= 6; i++) {
				if (beSwallowEquips[i].GetEquipInfo() != null) {
					selectEquips.Add(beSwallowEquips[i].GetEquipInfo());
				}
			}
			// Candidates come from the model's godly query, keyed on the target's godly id and the
			// target item.
			List<Equip.EquipInfo> equips = model.GetAllGodlyEquip(EquipModel.GetGodlyId(swallowEquip.GetEquipInfo()),-1, swallowEquip.GetEquipInfo());
			
			Params param = new Params();
			param.Set("PROTO_VO", swallowEquip.GetEquipInfo());
			param.Set("TARGET_EQUIPS", equips);
            param.Set("SELECTNUM", 6);
	        param.Set("SELECTLIST", selectEquips);
			GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ChangeEquipContent]);
			ChangeEquipContent contentPop = UIManager.Instance.PopUI(obj,param).GetComponent<ChangeEquipContent>();

			contentPop.AddKEventListener("ChangeEquipContent.EQUIP_SELECTED_V", OnSelected);
		} else {
			// Clearing one slot can leave a gap between filled slots; the price and the packet are
			// built only from filled slots, in order.
			beSwaEquip.InitItem(null);
			UpdateView(swallowEquip.GetEquipInfo());
		}
	}
	private void OnSelected(KBaseEvent<string, KEventArgs> args)
	{
		List<Equip.EquipInfo> selectedEquips = args.data.Get("TARGET_EQUIPS") as List<Equip.EquipInfo>;
		// The pick replaces all six slots: pick n goes into slot n and slots past the count are
		// cleared, e.g. 4 picks fill slots 1 to 4 and empty 5 and 6.
		for (int i = 1; i <= 6; i++) {
			if (selectedEquips.Count >= i) {
				beSwallowEquips[i].InitItem(selectedEquips[i - 1]);
			} else {
				beSwallowEquips[i].InitItem(null);
			}
		}

        UpdateView(swallowEquip.GetEquipInfo());
	}
    //初始化数据
	public override void show(Params param)
	{
        base.show(param);
		for (int i = 1; i <= 6; i++) {
			beSwallowEquips[i].InitItem(null);
		}
        // Slots are cleared before UpdateView, so the price finds no sources and shows --.
        UpdateView(param.Get("PROTO_VO") as Equip.EquipInfo);

        // Both events call OnRefresh, which re-reads the target and every filled source slot from
        // the model.
        ModelManager.Instance.AddModelListenner("RefreshEquipBagShow", OnRefresh);
		ModelManager.Instance.AddModelListenner("ConsumCommand.ATTRIBUTE_REFRASH", OnRefresh);
	}

	public override void hide ()
	{
		ModelManager.Instance.RemoveModelListener("RefreshEquipBagShow", OnRefresh);
		ModelManager.Instance.RemoveModelListener("ConsumCommand.ATTRIBUTE_REFRASH", OnRefresh);
		base.hide ();
	}

	private void OnRefresh(KBaseEvent<string, KEventArgs> args)
	{
		EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
		Equip.EquipInfo info = model.GetEquipInfoByAll(swallowEquip.GetEquipInfo().id);
		for (int i = 1; i <= 6; i++) {
			if (beSwallowEquips[i].GetEquipInfo() != null) {
				// Filled sources are re-read with getEquipInfo, while the target uses
				// GetEquipInfoByAll.
				beSwallowEquips[i].InitItem(model.getEquipInfo(beSwallowEquips[i].GetEquipInfo().id));
			} else {
				beSwallowEquips[i].InitItem(null);
			}
		}
        UpdateView(info);
	}

    //更新详清视图
    private void UpdateView(Equip.EquipInfo equipInfo)
    {
        swallowEquip.InitItem(equipInfo);


        //进度条
        //被吞噬装备
        //吞噬所需铜钱
		int ids = EquipModel.GetGodlyId(equipInfo);
		// The godly id selects the bars: 1 updates the first, 2 the second and 3 both; any other
		// value leaves both bars as they were.
		if (ids == 1) {
			UpdateGodLevelBar(godlyExpbar1, equipInfo.starExp, equipInfo.starLevel);
		} else if (ids == 2) {
			UpdateGodLevelBar(godlyExpbar2, equipInfo.starExp2, equipInfo.starLevel2);
		} else if (ids == 3) {
			UpdateGodLevelBar(godlyExpbar1, equipInfo.starExp, equipInfo.starLevel);
			UpdateGodLevelBar(godlyExpbar2, equipInfo.starExp2, equipInfo.starLevel2);
		}
		
		List<Equip.EquipInfo> selectEquips = new List<Equip.EquipInfo>();
		for (int i = 1; i <= 6; i++) {
			if (beSwallowEquips[i].GetEquipInfo() != null) {
				selectEquips.Add(beSwallowEquips[i].GetEquipInfo());
			}
		}
	    if (selectEquips.Count == 0)
	    {
	        // With no sources the cost shows as --; otherwise it is the swallow formula over the
	        // target and the filled sources.
	        coinLabel.text = HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@CurrentOwnInfo"),
	            new[] {"--", GetModel<PlayerBasicInfoModel>().getCoin().ToString()});
	    }
	    else
	    {
	        coinLabel.text = HTMLTextParser.FillParams(
	            DataManager.Instance.parseLanSymbol("@CurrentOwnInfo"),
	            new[]
	            {
	                FormulaUtil.GetSwallowGlod(equipInfo, selectEquips).ToString(),
	                GetModel<PlayerBasicInfoModel>().getCoin().ToString()
	            });
	    }
		
		
    }

    //更新神装等级
    private void UpdateGodLevelBar(GameObject GodlyExpbar, int currExp, int starLevel)
    {
        UILabel godlyLevelLabel = GodlyExpbar.transform.Find("GodlyLevelLabel").GetComponent<UILabel>();
        UILabel godlyExpLabel = GodlyExpbar.transform.Find("GodlyExpLabel").GetComponent<UILabel>();
        UISlider godlyExpSlider =  GodlyExpbar.transform.Find("SliderBar").GetComponent<UISlider>();
        // A star level of 0 or less leaves the bar untouched; otherwise the slider is current
        // experience over the level's requirement, e.g. 150 of 600 gives 0.25 and the text
        // 150/600.
        if (starLevel > 0)
        {
            godlyLevelExpData expData = DataManager.Instance.GetData<godlyLevelExpData>(starLevel);
            godlyExpSlider.value = (float)currExp / (float)expData.exp;
            godlyLevelLabel.text = "LV" + starLevel;
            godlyExpLabel.text = currExp + "/" + expData.exp;
        }
    }

    // Update is called once per frame
    void Update()
    {
	
    }

	/// <summary>
	/// 一键选择
	/// </summary>
	public void AutoChooseEquip( )
	{
		EquipModel model = ModelManager.Instance.GetModel<EquipModel>();
		List<Equip.EquipInfo> equips = model.GetAllGodlyEquip(EquipModel.GetGodlyId(swallowEquip.GetEquipInfo()),-1, swallowEquip.GetEquipInfo());
		// With no candidates a notice is shown, and the loop below clears every slot.
		if (equips.Count == 0)
		{
			NoticeManager.Instance.pushNotice(GetLangValue("@NoGodlyEquipToSelect"));
			coinLabel.text =
				HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@CurrentOwnInfo"),
					new[] { "--", GetModel<PlayerBasicInfoModel>().getCoin().ToString() });
		}
		else
		{
			coinLabel.text =
			HTMLTextParser.FillParams(DataManager.Instance.parseLanSymbol("@CurrentOwnInfo"),
				new[]
				{ FormulaUtil.GetSwallowGlod(swallowEquip.GetEquipInfo(), equips.GetRange(0, System.Math.Min(6, equips.Count))).ToString(),GetModel<PlayerBasicInfoModel>().getCoin().ToString() });
		}

		// Unlike OnSelected, this fills the slots without calling UpdateView, so the experience
		// bars are not redrawn here.
		for (int i = 1; i <= 6; i++) {
			if (equips.Count >= i) {
				beSwallowEquips[i].InitItem(equips[i - 1]);
			} else {
				beSwallowEquips[i].InitItem(null);
			}
		}
	}

	/// <summary>
	/// 吞噬神兵装备
	/// </summary>
	public void SwallowEquip()
	{
		EquipOpr.HPEquipSwallow packet = new EquipOpr.HPEquipSwallow();

		// Only filled slots add their id, so any gaps are skipped.
		for (int i = 1; i <= 6; i++) {
			Equip.EquipInfo equipInfo = beSwallowEquips[i].GetEquipInfo();
			if (equipInfo != null) {
				packet.swallowedEquipId.Add(equipInfo.id);
			}
		}
		// The target id is set and the packet sent only when at least one source is present.
		if (packet.swallowedEquipId.Count > 0) {
			packet.equipId = swallowEquip.GetEquipInfo().id;
			PacketManager.getInstance().sendProto(5005, packet);

			LoadingMCManager.Instance.StartLoading(EquipOprCommand.EQUIP_LOADINGNAME);
		} else {
			NoticeManager.Instance.pushNotice(GetLangValue("@PlzSelectGodlyEquip"));
		}

    }
	#endregion
}
