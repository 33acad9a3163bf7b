/*
 * Shows a popup where the player picks which skills to carry in one skill bag of a role, then
 * sends the picks to the server. show reads the bag size, bag number and count already chosen from
 * its Params, subscribes to selection events and builds one SkillItem per skill of the role's
 * profession through init. onChangeSkillSelect keeps hasOpenNum between 0 and skillNum and sets
 * every item's change status from whether that limit is reached. onSaveBtnClick collects the
 * toggled items into an HPSkillCarry packet. hide drops the listener and the item list, which show
 * creates again.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using Skill;
using Player;
using Cross;

public class ChangeSkillUIContent : KUIContent
{
    /// <summary>
    /// Item views reused by index within one show; hide clears and nulls this list, so show must
    /// recreate it before init or any selection event runs.
    /// </summary>
    List<SkillItem> itemList;
    public GameObject skillGrid;
    public GameObject skillItemObj;
    public UIPanel scrollPanel;

    /// <summary>
    /// How many skills the bag may hold; hasOpenNum counts how many are currently chosen, and the
    /// two are compared after every toggle.
    /// </summary>
    int skillNum;
    /// <summary>
    /// Bag number 1 to 3, used as the index into SkillCommand._PRE and sent as skillBagId on save.
    /// </summary>
    int skillType;

    int hasOpenNum;
    UILabel changeDesc;

    RoleModel rolemodel;
    RoleInfo roleInfo;


    /// <summary>
    /// The child at Container/Desc must carry a UILabel, since every init writes the description
    /// into it.
    /// </summary>
    void Awake()
    {
        base.Awake();
        changeDesc = transform.Find("Container/Desc").GetComponent<UILabel>();
    }
    public override void show(Params param)
    {
        base.show(param);
        if (itemList == null)
        {
            itemList = new List<SkillItem>();
        }

        // Each value must be a boxed int; the unboxing casts throw on anything else.
        this.skillNum = (int)param.Get("skillnum");
        this.skillType = (int)param.Get("skiltype");
        this.hasOpenNum = (int)param.Get("hasopennum");


        // Without a RoleInfo under ROLEINFO, the popup falls back to the main role.
        roleInfo = param.Get("ROLEINFO") as RoleInfo;

        if (roleInfo == null)
        {
            roleInfo = GetModel<RoleModel>().mainRole;
        }


        // Registered before init builds the items, so toggles on them reach onChangeSkillSelect;
        // hide removes the same handler.
        ModelManager.Instance.kDispatcher.AddEventListener(SkillCommand.SKILL_CHANGE_SELECT, onChangeSkillSelect);

        init();
     
    }

    public override void hide()
    {
        ModelManager.Instance.kDispatcher.RemoveEventListener(SkillCommand.SKILL_CHANGE_SELECT, onChangeSkillSelect);
        itemList.Clear();
        itemList = null;
    }

    private void init()
    {
        SkillModel model = ModelManager.Instance.GetModel<SkillModel>();
        rolemodel = ModelManager.Instance.GetModel<RoleModel>();

        // Every SkillInfo record the model holds for this role id, in the order they were added.
        List<Skill.SkillInfo> skillList = model.getSkilsByRoleId(roleInfo.roleId);
        List<int> roleHaveSkillList=null;
        int roleLv = 0;
        // The main role uses the bag chosen by skillType and gates skills by its level; any other
        // role always uses bag 1 and gates skills by its star level.
        if (roleInfo.roleId == rolemodel.mainRole.roleId)
        {
            switch (skillType)
            {
                case 1:
                    roleHaveSkillList = model.getSkillsByRoleId(SkillCommand._PRE[1] + roleInfo.roleId);
                    break;
                case 2:
                    roleHaveSkillList = model.getSkillsByRoleId(SkillCommand._PRE[2] + roleInfo.roleId);
                    break;
                case 3:
                    roleHaveSkillList = model.getSkillsByRoleId(SkillCommand._PRE[3] + roleInfo.roleId);
                    break;
            }        
            roleLv = roleInfo.level;
            // The description gets the role level and the number of skills already in this bag as
            // its two parameters.
            changeDesc.text = GetLangValueByParams("@ReplaceSkillTex", new string[]{roleInfo.level.ToString(),roleHaveSkillList.Count.ToString()});
            // An empty bag closes the popup with a notice instead of building any items.
            if (roleHaveSkillList.Count == 0)
            {
                NoticeManager.Instance.PushNoticeList(new List<string>() { "5级开启更换技能！" });
                this.onClose();
                return;
            }
        }
        else
        {
            roleHaveSkillList = model.getSkillsByRoleId(SkillCommand._PRE[1] + roleInfo.roleId);
            roleLv = roleInfo.starLevel;

            mercenarySkillOpenCfgData mercenarydata = DataManager.Instance.GetData<mercenarySkillOpenCfgData>(roleLv);

            // Config rows are looked up by star level, stepping down one level at a time until a
            // row exists; e.g. star level 7 with rows only at 5 and 8 checks 7, then 6, and uses
            // row 5.
            int i = 0;
            while (mercenarydata == null) {
                i++;
                mercenarydata = DataManager.Instance.GetData<mercenarySkillOpenCfgData>(roleLv-i);
            }
            // The found row's id is what the description shows as its second parameter.
            int numskill = mercenarydata.id;

            changeDesc.text = GetLangValueByParams("@ReplaceMercenarySkillTex", new string[] { roleInfo.starLevel.ToString(), numskill.ToString() });
        }


        // Items already in itemList are reused by index; only indexes past its end get a new child
        // under skillGrid.
        int oldlen = itemList.Count;
        List<skillData> allskillList = GetSkillDatasByProf(roleInfo.prof);
        int skillLeng = allskillList.Count;
        for (int i = 0; i < skillLeng; i++)
        {
            SkillItem itemView;
            if (i < oldlen)
            {
                itemView = itemList[i];
            }
            else
            {
                GameObject item = NGUITools.AddChild(skillGrid.gameObject, skillItemObj);
                item.transform.localScale = new Vector3(1, 1, 1);
                // Each new child is named by its index in the list.
                item.name = i.ToString();
                itemView = item.GetComponent<SkillItem>();
                itemList.Add(itemView);
            }

            bool isselect = false;
            // A skill is usable only when its levelLimit is at or below roleLv; usable skills are
            // marked selected when their id is in the bag's id list and get change status false
            // when the bag is full, true otherwise.
            if (allskillList[i].levelLimit <= roleLv)
            {
                for (int j = 0; j < roleHaveSkillList.Count; j++)
                {
                    if (skillList[i].id == roleHaveSkillList[j])
                    {
                        isselect = true;
                        break;
                    }
                }
                itemView.initChangeSkillData(skillList[i], isselect, roleLv, i);

                if (this.hasOpenNum == skillNum)
                {
                    itemView.setChangeItemStatus(false, true);
                }
                else
                {
                    itemView.setChangeItemStatus(true, true);
                }
            }
            else
            {     
                // Locked skills get a bare SkillInfo carrying only the config id as itemId, are
                // never selected and get no change status call.
                Skill.SkillInfo skillInfo = new SkillInfo();
                skillInfo.itemId = allskillList[i].id;

                itemView.initChangeSkillData(skillInfo, false, roleLv, i);
            }
        
          
        }


        // The scroll panel is drawn one depth above this popup's own panel.
        UIPanel curPanel = transform.GetComponent<UIPanel>();
        scrollPanel.depth = curPanel.depth+1;
    }

  


    /// <summary>
    /// Turning a skill on counts only while hasOpenNum is below skillNum, turning it off only while
    /// it is above 0, and the item's own status changes only when the count moved. Then every item
    /// gets false once the count equals skillNum, true otherwise; e.g. skillNum 3 and hasOpenNum 2,
    /// one toggle on raises it to 3 and sets false on all items.
    /// </summary>
    private void onChangeSkillSelect(KBaseEvent<string, KEventArgs> args)
    {
        // The event data must hold an int under index and a bool under status.
        int index = (int)args.data.Get("index");
        bool status = (bool)args.data.Get("status");
        if (status)
        {
            if (this.hasOpenNum < this.skillNum)
            {
                this.hasOpenNum += 1;
                itemList[index].setChangeItemStatus(status, false);
            }

        }
        else
        {
            if (this.hasOpenNum > 0)
            {
                this.hasOpenNum -= 1;
                itemList[index].setChangeItemStatus(status, false);
            }
        }

        int leng = itemList.Count;
        for (int i = 0; i < leng; i++)
        {
            if (this.hasOpenNum == this.skillNum)
            {
                itemList[i].setChangeItemStatus(false, true);
            }
            else
            {
                itemList[i].setChangeItemStatus(true, true);
            }
        }

    }

    /// <summary>
    /// Sends one HPSkillCarry with the skill ids of every item whose changeToggle is set, plus the
    /// role id and bag number, starts the loading indicator named for SkillSyncCommand and closes
    /// the popup.
    /// </summary>
    public void onSaveBtnClick()
    {
        int leng = itemList.Count;
        Skill.HPSkillCarry msg = new Skill.HPSkillCarry();
        for (int i = 0; i < leng; i++)  
        {
            if (itemList[i].changeToggle)
            {
                msg.skillId.Add(itemList[i].skillInfo.id);
            }
        }
        // An empty selection is sent as the single id 0 rather than as an empty list.
        if (msg.skillId.Count == 0)
        {
            msg.skillId.Add(0);
        }
       

        msg.roleId = roleInfo.roleId;
        msg.skillBagId = this.skillType;

        PacketManager.getInstance().sendProto(4001, msg);
        LoadingMCManager.Instance.StartLoading(SkillSyncCommand.LOADING_NAME);
        onClose();
    }




    public void onClose()
    {
        UIManager.Instance.HidePop(this.gameObject, true);
    }


    /// <summary>
    /// Keeps the skillData rows whose profLimit equals prof, then sorts them by ascending
    /// levelLimit by swapping pairs; e.g. limits 10, 5, 1 become 5, 10, 1, then 1, 10, 5, then 1,
    /// 5, 10. Rows with equal levelLimit keep no set order.
    /// </summary>
    public List<skillData> GetSkillDatasByProf(int prof){
        Dictionary<int, BaseData> AllSkillList = dataManager.GetAllData<skillData>();
        List<skillData> skillList = new List<skillData>();
        skillData roleskill = null;
        foreach(KeyValuePair<int,BaseData> data  in AllSkillList){
            roleskill = data.Value as skillData;
            if(roleskill.profLimit == prof){
                skillList.Add(roleskill);
            }
        }

        
        int len = skillList.Count;
        skillData temp;
        for (int i = 0; i < len; i++) {
            for (int j = i + 1; j < len; j++)
            {
                if (skillList[j].levelLimit < skillList[i].levelLimit) 
                { 
                    temp=skillList[j];
                    skillList[j] = skillList[i];
                    skillList[i] = temp;
                }
            }
        }

        return skillList;
    }
}
