/*
 * Hosts the main screen's footer tabs and the content panel that each tab opens. Awake pairs every
 * child of the button row with a toggle and a content holder by zero-based index, preloads only
 * the second tab's view, and subscribes badge refreshes to equipment and bag events. Toggle then
 * shows the selected panel, creating its prefab on first use and hiding the view shown before.
 * Badges are recomputed from EquipModel and RoleModel, and guide steps 2 and 3 add one-shot click
 * handlers on the equip and battle tabs. hide tears down every panel and removes the listeners
 * that Awake and show added.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主场景选项卡
/// </summary>
public class MainContain : BaseUIContent {
    /// <summary>
    /// Tab numbers are one-based, while tabs, toggles and contents use the value minus one, so
    /// Mercenary (6) is index 5 and the node Tab6.
    /// </summary>
    public enum SceneType {
        MainPageId = 1,
        BattleId = 2,
        EquipId = 3,
        Bag = 4,
        Skill = 5,
        Mercenary = 6,
        TeamBattleId = 7,
        ShopId = 8,
        AllianceId = 9,
        NoAllianceId = 10,
        ArenaId = 11,
        Ranking = 12,
        TeamBattleMainId = 13,
        CampWarId = 14,
    }

    /// <summary>
    /// Filled in Awake in button-row order, so index i holds the transform named "Tab" + (i + 1).
    /// </summary>
    List<Transform> tabs;
    /// <summary>
    /// Keyed by the same zero-based index as tabs; each entry is "MainContain/Content" + (i + 1),
    /// the parent that receives the tab's instantiated view.
    /// </summary>
    Dictionary<int, Transform> contents;
    Dictionary<int, Transform> views;
    Dictionary<int, UIToggle> toggles;

    Transform buttons;
    GameObject equipNewMC;
    GameObject mercenaryNewMC;
    GameObject bagFullMc;
    GameObject fightMC;

    GameObject battleButton;
    public GameObject EquipHand;
    public GameObject BattleHand;

    GameObject skillButton;
    GameObject skillButtonHint;

    /// <summary>
    /// Event name on kDispatcher whose "active" flag shows or hides the battle tab badge; it is
    /// listened to only between show and hide.
    /// </summary>
    public static string BattleHintShow = "BattleHintshow";

    /// <summary>
    /// Maps each SceneType value to a prefab path loaded as "UI/" + path; Awake and Toggle look up
    /// entry i + 1 for tab index i.
    /// </summary>
    Dictionary<int, string> tabKV = new Dictionary<int, string>() {
    { 1, "MainPageView"},
    { 2, "Battle/Battle View"},
    { 3, "Equip/EquipView"},
    { 4, "Bag/BagView"},
    { 5, "Skill/SkillView"},
    { 6, "Mercenary/MercenaryView"},
    { 7, "TeamBattle/TeamBattle"},
    { 8, "Shop/Shop"},
    { 9, "Alliance/AllianceView"},
    { 10, "Alliance/NoAllianceView"},
    { 11, "Arena/Arena View"},
    { 12, "Ranking/Ranking View"},
    { 13, "TeamBattle/TeamWorkMain"},
    { 14, "CampWar/CampWarView"},
    };

    /// <summary>
    /// The view shown by the last Toggle pass; it is hidden when a different tab's view gets shown,
    /// and set to null when the selected content has no BaseUIContent.
    /// </summary>
    public BaseUIContent lastContent;


    public MainContainMediator mediator;
    void Awake() {
        // The mediator is created and registered first, so it exists for the rest of Awake and for
        // the RemoveMediator call in hide.
        mediator = new MainContainMediator(this);
        RegisterMediator(mediator, false);

        tabs = new List<Transform>();
        contents = new Dictionary<int, Transform>();
        toggles = new Dictionary<int, UIToggle>();

        // 场景控制按钮组 
        buttons = this.transform.Find("MainContain/FootMenu/buttons");
        battleButton = this.transform.Find("MainContain/FootMenu/buttons/Tab2").gameObject;

        mercenaryNewMC = this.transform.Find("MainContain/Button6/new_mc").gameObject;
        equipNewMC = buttons.Find("Tab3/new_mc").gameObject;
        bagFullMc = buttons.Find("Tab4/Full_mc").gameObject;
        skillButton = buttons.Find("Tab5").gameObject;
        skillButtonHint = skillButton.transform.FindChild("new_mc").gameObject;
        fightMC = buttons.Find("Tab2/new_mc").gameObject;
        HintUtility.InitializeHint(fightMC, "FirstClickBattle");

        RoleModel m = ModelManager.Instance.GetModel<RoleModel>();

        // The skill hint is set up only at main role level 5 or above; OnSkillButtonClick uses the
        // same threshold before hiding it.
        if (m.GetMainRoleLevel() >= 5) {
            skillButtonHint.gameObject.SetActive(true);
            HintUtility.InitializeHint(skillButtonHint, "FirstClickSkillButton");
        } else {
            skillButtonHint.gameObject.SetActive(false);
        }
        UIEventListener.Get(battleButton).onClick = OnBattleButtonClick;

        UIEventListener.Get(skillButton).onClick = OnSkillButtonClick;
        // Every child of the button row needs matching Tab and Content nodes; if a TabN is
        // missing, Find returns null and tabs[i].GetComponent throws.
        int count = buttons.childCount;

        for (int i = 0; i < count; i++) {
            tabs.Add(buttons.Find("Tab" + (i + 1)));
            toggles.Add(i, tabs[i].GetComponent<UIToggle>());
            contents.Add(i, transform.Find("MainContain/Content" + (i + 1)));
            // Only index 1, the Battle tab, gets its view instantiated here; every other view is
            // created in Toggle the first time its tab is selected.
            if (i == 1)
            {
                GameObject go = AssetManager.GetInstances().GetAsset<GameObject>("UI/" + tabKV[i + 1]);
                GameObject view = Object.Instantiate(go) as GameObject;
                view.transform.parent = contents[i];
                view.transform.localPosition = new Vector3(0f, 0f, 0f);
                view.transform.localScale = new Vector3(1, 1, 1);

            }
        }



        ModelManager.Instance.AddModelListenner("EquipModel.CHECK_NEWEQUIP", OnCheckNewEquip);
        ModelManager.Instance.AddModelListenner("EquipModel.NEWEQUIP_UPDATE", OnCheckNewEquip);
        ModelManager.Instance.AddModelListenner(EquipOprCommand.REMOVE_EQUIPS, OnCheckBagState);
        ModelManager.Instance.AddModelListenner("RefreshEquipBagShow", OnCheckBagState);
        ModelManager.Instance.AddModelListenner("EquipModel.CHECK_BAGFULL", OnCheckBagState);

        MessegeCenter.instance.AddModelListenner("GuideManager.STEP_END", StepComplete);

        // Both badge checks run once with null args, so the badges match the models before any
        // event fires.
        OnCheckNewEquip(null);
        OnCheckBagState(null);
    }

    void BattleHint(KBaseEvent<string, KEventArgs> args) {
        // The cast throws if "active" is absent or is not a bool.
        bool active = (bool)args.data.Get("active");
        GameUtil.UpdateActive2Object(fightMC, active);
    }

    public override void show() {
        base.show();
        ModelManager.Instance.kDispatcher.AddEventListener(BattleHintShow, BattleHint);
    }

    public override void hide() {
        base.hide();
        // Indexes 0 to childCount - 1 must all exist in contents and toggles as Awake built them;
        // a button child added later would make these lookups throw KeyNotFoundException.
        for (int i = 0; i < buttons.childCount; i++) {
            Transform content = contents[i];
            UIToggle m = toggles[i];
            m.group = 0;
            m.onChange = new List<EventDelegate>();
            BaseUIContent uIContent = content.GetComponentInChildren<BaseUIContent>();

            if (uIContent != null) {
                uIContent.Destroy();
            }
            Destroy(content.gameObject);
        }

        // Once tabs is empty, ChangeScene returns early and Toggle's loop breaks at once, so
        // neither does anything after hide.
        tabs.Clear();
        ModelManager.Instance.kDispatcher.RemoveEventListener(BattleHintShow, BattleHint);
        ModelManager.Instance.RemoveModelListener("EquipModel.CHECK_NEWEQUIP", OnCheckNewEquip);
        ModelManager.Instance.RemoveModelListener("EquipModel.NEWEQUIP_UPDATE", OnCheckNewEquip);

        ModelManager.Instance.RemoveModelListener(EquipOprCommand.REMOVE_EQUIPS, OnCheckBagState);
        ModelManager.Instance.RemoveModelListener("RefreshEquipBagShow", OnCheckBagState);
        ModelManager.Instance.RemoveModelListener("EquipModel.CHECK_BAGFULL", OnCheckBagState);

        MessegeCenter.instance.RemoveModelListener("GuideManager.STEP_END", StepComplete);

        RemoveMediator(mediator);
    }
    void StepComplete(KBaseEvent<string, KEventArgs> args) {
        // The ID goes through ToString and int.Parse, so any value whose text is an integer works,
        // while non-numeric text throws FormatException. Steps 1, 2 and 3 all re-check both the
        // equip and the battle guide hands, and other IDs are ignored.
        int id = int.Parse(args.data.Get("ID").ToString());
        switch (id) {
            case 1:
            case 2:
            case 3:
                ExcuteStep2();
                ExcuteStep3();
                break;
        }
    }


    void OnBattleButtonClick(GameObject go) {
        // Toggle sends the same two notifications when it shows a battle view that is already
        // loaded.
        SendNotification("HideMap");
        SendNotification("HideEliteView");


    }

    void OnSkillButtonClick(GameObject go) {
        RoleModel m = ModelManager.Instance.GetModel<RoleModel>();

        // Uses the same level-5 threshold as Awake, so the hint is hidden only when it was set up;
        // the title and text come from language keys.
        if (m.GetMainRoleLevel() >= 5) {
            HintUtility.HideHint(skillButtonHint, "FirstClickSkillButton", true, GetLangValue("@SkillIntroTitle"), GetLangValue("@SkillIntroContent"));
        }

    }

    void OnCheckBagState(KBaseEvent<string, KEventArgs> args) {
        EquipModel em = ModelManager.Instance.GetModel<EquipModel>();
        PlayerBasicInfoModel m = ModelManager.Instance.GetModel<PlayerBasicInfoModel>();

        // The badge turns on once getFreeEquipCount reaches the bag size, for example 50 against a
        // size of 50; checking activeSelf means SetActive is called only on a real change.
        if ((em.getFreeEquipCount() >= m.getCurrentEquipBagSize())) {
            if (!bagFullMc.activeSelf) {
                bagFullMc.SetActive(true);
            }
        } else if (bagFullMc.activeSelf) {
            bagFullMc.SetActive(false);
        }
    }

    void OnCheckNewEquip(KBaseEvent<string, KEventArgs> args) {
        EquipModel em = ModelManager.Instance.GetModel<EquipModel>();
        RoleModel rm = ModelManager.Instance.GetModel<RoleModel>();

        // The main role's newInfo drives the equip tab badge through UpdateNewEquipMC, where any
        // value above zero counts as new.
        if (rm.mainRole != null) {
            int newInfo = em.GetNewInfoById(rm.mainRole.roleId);

            UpdateNewEquipMC(newInfo);
        }

        // The mercenary badge is cleared first and turned back on only inside the loop, so it ends
        // up on only when some non-main role has a flagged equip slot.
        mercenaryNewMC.SetActive(false);
        foreach (Player.RoleInfo r in rm.RoleInfos) {
            if (r.roleId != rm.mainRole.roleId) {
                int newInfo = em.GetNewInfoById(r.roleId);

                // Bit (EquipID - 1) of newInfo marks a new item for that equip slot, so EquipID 3
                // tests mask 4. Any role with a new item turns the shared badge on.
                for (int i = 0; i < MercenaryContent.EquipIDs.Length; i++) {
                    if ((1 << (MercenaryContent.EquipIDs[i] - 1) & newInfo) > 0) {
                        if (!mercenaryNewMC.activeSelf) {
                            mercenaryNewMC.SetActive(true);

                        }
                        break;
                    }
                }
            }
        }

    }

    public void UpdateNewEquipMC(int newInfo) {
        // ExcuteStep2 runs only when the badge goes from off to on, not on every refresh while it
        // stays on.
        if (newInfo > 0) {
            if (!equipNewMC.activeSelf) {
                equipNewMC.SetActive(true);

                ExcuteStep2();
            }
        } else if (equipNewMC.activeSelf) {
            equipNewMC.SetActive(false);
        }
    }

    public void ExcuteStep2() {
        // The equip hand appears only when step 1's value is above -1, step 2's is at most 1, the
        // main role is level 3 or lower, and the equipment query with 5 and the main role's prof
        // returns at least one item.
        int step1 = GuideManager.Instance.HasStep(1);
        int step2 = GuideManager.Instance.HasStep(2);

        RoleModel r = GetModel<RoleModel>();
        List<Equip.EquipInfo> list = GetModel<EquipModel>().getEquipByPartAndProfToQuality(5, r.mainRole.prof, EquipModel.SortType.DESC);
        if (list.Count > 0 && r.mainRole.level <= 3 && step2 <= 1 && step1 > -1) {
            // The tab's one UIButton holds EndStep2_1 once, however often this runs.
            UIButton _button = NGUITools.AddMissingComponent<UIButton>(tabs[2].gameObject);
            EventDelegate.Add(_button.onClick, EndStep2_1);
            GameUtil.UpdateActive2Object(EquipHand, true);
        }
    }

    public void ExcuteStep3() {
        // The battle hand on Tab2 needs main role level 4 or lower, step 2's value at least 3, and
        // step 3's value at most 1.
        int step2 = GuideManager.Instance.HasStep(2);
        int step3 = GuideManager.Instance.HasStep(3);

        if (GetModel<RoleModel>().mainRole.level <= 4 && step2 >= 3 && step3 <= 1) {
            UIButton _button = NGUITools.AddMissingComponent<UIButton>(tabs[1].gameObject);
            EventDelegate.Add(_button.onClick, EndStep3_1);
            GameUtil.UpdateActive2Object(BattleHand, true);
        }
    }


    private void EndStep3_1() {
        // Removing this handler from Tab2's UIButton and hiding the hand makes it fire once for
        // each time ExcuteStep3 sets it up.
        GuideManager.Instance.EndStep(3, 1);
        UIButton _button = tabs[1].gameObject.GetComponent<UIButton>();
        _button.onClick.Remove(new EventDelegate(EndStep3_1));
        GameUtil.UpdateActive2Object(BattleHand, false);
    }

    private void EndStep2_1() {
        // Same one-shot pattern on Tab3: close step 2 part 1, drop the handler, hide the equip
        // hand.
        GuideManager.Instance.EndStep(2, 1);
        UIButton _button = tabs[2].gameObject.GetComponent<UIButton>();
        _button.onClick.Remove(new EventDelegate(EndStep2_1));
        GameUtil.UpdateActive2Object(EquipHand, false);
    }

    private void EndStep2_2() {
        // Unlike EndStep2_1, this also dispatches GuideManager.STEP_END with ID 2, which
        // StepComplete receives, so ExcuteStep2 and ExcuteStep3 run again.
        GuideManager.Instance.EndStep(2, 2);
        KEventArgs args = new KEventArgs();
        args.Set("ID", 2);
        UIButton _button = tabs[2].gameObject.GetComponent<UIButton>();
        _button.onClick.Remove(new EventDelegate(EndStep2_2));
        MessegeCenter.instance.Dispach("GuideManager.STEP_END", args);
        GameUtil.UpdateActive2Object(EquipHand, false);
    }

    public bool CheckRoleNewInfo(int newInfo) {
        bool flag = false;
        // True when any of the low ten bits is set: newInfo 4 gives true, while 1024 (bit 10)
        // alone gives false.
        for (int i = 0; i < 10; i++) {
            if ((1 << i & newInfo) > 0) {
                flag = true;
                break;
            }
        }
        return flag;
    }

    void Update() {
    }
    /// <summary>
    /// 切换到相应的场景
    /// </summary>
    /// <param name="tabId">Tab identifier.</param>
    public void ChangeScene(int tabId) {
        // Only keys 1 to 14 pass, and the key becomes a zero-based tab index, so tabId 3 sets
        // Tab3's toggle.
        if (!tabKV.ContainsKey(tabId)) {
            return;
        }

        if (tabs == null || tabs.Count == 0) {
            return;
        }

        // tabs[tabId - 1] must exist; a valid key larger than the number of tabs throws
        // ArgumentOutOfRangeException.
        UIToggle tm = tabs[tabId - 1].GetComponent<UIToggle>();
        tm.value = true;
    }

    public void ChangeScene(Params body) {
        // "ID" must hold a boxed int; "ShowChatView" is optional, and only a true value sends the
        // notification.
        int tabId = (int)body.Get("ID");
        ChangeScene(tabId);
        if (body.ExistKey("ShowChatView")) {
            bool isShow = (bool)body.Get("ShowChatView");
            if (isShow) {
                SendNotification("ShowChatView");
            }
        }
    }

    public void OnChangeMercenaryScene() {
        RoleModel m = GetModel<RoleModel>();
        // Below level 15 a notice is queued instead of switching; at level 15 and above, Tab6 is
        // selected through ChangeScene.
        if (m.mainRole.level < 15) {
            List<string> l = new List<string>();
            l.Add(GetLangValue("@MercenaryLevelNotEnough"));
            NoticeManager.Instance.PushNoticeList(l);
        } else {
            ChangeScene((int)SceneType.Mercenary);
        }
    }


    public void Toggle(GameObject gameobj) {
        if (buttons == null) {
            return;
        }


        // Every tab is visited. A selected tab has its content activated and its view loaded or
        // refreshed, and any unselected tab with active content is deactivated. The loop stops
        // early if tabs holds fewer entries than the button row, as it does after hide.
        for (int i = 0; i < buttons.childCount; i++) {
            if (tabs.Count <= i) {
                break;
            }
            UIToggle t = tabs[i].GetComponent<UIToggle>();


            if (t.value) {
                Transform content = contents[i];
                content.gameObject.SetActive(true);

                // A holder with no children has never been loaded, so its prefab is instantiated
                // under it at zero offset and unit scale. Index 1 was preloaded in Awake, so the
                // battle tab always takes the else branch.
                if (content.childCount == 0) {
                    GameObject go = AssetManager.GetInstances().GetAsset<GameObject>("UI/" + tabKV[i + 1]);
                    GameObject view = Object.Instantiate(go) as GameObject;
                    view.transform.parent = content;
                    view.transform.localPosition = new Vector3(0f, 0f, 0f);
                    view.transform.localScale = new Vector3(1, 1, 1);

                } else {
                    if (i == 1)//战斗界面
                    {
                        SendNotification("HideMap");
                        SendNotification("HideEliteView");

                        HintUtility.HideHint(fightMC, "FirstClickBattle", true, GetLangValue("@GamePlayIntroTitle"), GetLangValue("@GamePlayIntroContent"));
                    }
                }
                BaseUIContent uiCom = content.GetComponentInChildren<BaseUIContent>();

                // The old view is hidden only when a different view becomes current, so
                // reselecting the same tab calls show again without a hide.
                if (lastContent != null && lastContent != uiCom) {
                    lastContent.hide();
                }

                if (uiCom != null) {
                    lastContent = uiCom;
                    uiCom.show();
                } else {
                    lastContent = null;
                }

                // Badges are recomputed after each selected tab is shown.
                OnCheckNewEquip(null);
            } else {
                if (contents[i].gameObject.activeSelf) {
                    contents[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
