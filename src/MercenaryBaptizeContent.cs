/*
 * Shows a role's base attributes beside the values from a baptize roll and lets the player keep or
 * drop them. show caches the role and subscribes Refrash and ReplaceAttribute to two RoleCommand
 * model events, which hide removes. Each StartBaptizeBy call sends request 6007 with a type from 1
 * to 4; the reply stores the rolled values, and UpdateView shows them with their differences and
 * the confirm buttons. SureReplace sends 6009, whose reply clears the roll, while CancelBaptize
 * clears it locally; both return the view to the baptize buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class MercenaryBaptizeContent : KUIContent
{
    private UILabel roleProlael;
    private UILabel levelLabel;
    private UILabel mainAttLabel;
    private UILabel namelabel;

    private UILabel beforeAttrLabel1;
    private UILabel beforeAttrLabel2;
    private UILabel beforeAttrLabel3;
    private UILabel beforeAttrLabel4;

    private UILabel afterAttrLabel1;
    private UILabel afterAttrLabel2;
    private UILabel afterAttrLabel3;
    private UILabel afterAttrLabel4;

    private UILabel goldLabel;

    private UISprite headIcon;

    /// <summary>
    /// The role being shown; after each server reply it is fetched again from RoleModel by roleId,
    /// so the before column shows current values.
    /// </summary>
    private Player.RoleInfo roleInfo;

    /// <summary>
    /// Rolled values from the last baptize reply, indexed by attrId - 1. Null means no pending
    /// roll, which shows BaptizeBts and blank after labels; any list shows SureBts instead.
    /// </summary>
    private List<int> updateAttrValue;

    public override void Awake()
    {
        base.Awake();
        roleProlael = transform.Find("middle_contant/RoleAttribute/txt/ProfLabel").GetComponent<UILabel>();
        levelLabel = transform.Find("middle_contant/RoleAttribute/txt/LevelLabel").GetComponent<UILabel>();
        mainAttLabel = transform.Find("middle_contant/RoleAttribute/txt/MainAttLabel").GetComponent<UILabel>();
        namelabel = transform.Find("middle_contant/RoleAttribute/txt/NameLabel").GetComponent<UILabel>();

        // 洗礼前
        beforeAttrLabel1 = transform.Find("middle_contant/BeforeAttribute/txt/AttrLabel1").GetComponent<UILabel>();
        beforeAttrLabel2 = transform.Find("middle_contant/BeforeAttribute/txt/AttrLabel2").GetComponent<UILabel>();
        beforeAttrLabel3 = transform.Find("middle_contant/BeforeAttribute/txt/AttrLabel3").GetComponent<UILabel>();
        beforeAttrLabel4 = transform.Find("middle_contant/BeforeAttribute/txt/AttrLabel4").GetComponent<UILabel>();

        // 洗礼后
        afterAttrLabel1 = transform.Find("middle_contant/AfterAttribute/txt/AttrLabel1").GetComponent<UILabel>();
        afterAttrLabel2 = transform.Find("middle_contant/AfterAttribute/txt/AttrLabel2").GetComponent<UILabel>();
        afterAttrLabel3 = transform.Find("middle_contant/AfterAttribute/txt/AttrLabel3").GetComponent<UILabel>();
        afterAttrLabel4 = transform.Find("middle_contant/AfterAttribute/txt/AttrLabel4").GetComponent<UILabel>();

        headIcon = transform.Find("middle_contant/RoleAttribute/gift_pic/skill_pic/Sprite").GetComponent<UISprite>();

        goldLabel = transform.Find("BaptizeBts/bt1/GoldLabel").GetComponent<UILabel>();
    }

    public override void show(Params param)
    {
        base.show(param);
        // "ROLEINFO" must hold a Player.RoleInfo; the listeners added below stay registered until
        // hide, so show and hide must come in pairs.
        roleInfo = param.Get("ROLEINFO") as Player.RoleInfo;

        UpdateView(roleInfo);

        ModelManager.Instance.AddModelListenner("RoleCommand.ROLE_BAPTIZE_M", Refrash);
        ModelManager.Instance.AddModelListenner("RoleCommand.ROLE_REPLACE_M", ReplaceAttribute);
    }

    public override void hide()
    {
        base.hide();
        ModelManager.Instance.RemoveModelListener("RoleCommand.ROLE_BAPTIZE_M", Refrash);
        ModelManager.Instance.RemoveModelListener("RoleCommand.ROLE_REPLACE_M", ReplaceAttribute);
    }

    void ReplaceAttribute(KBaseEvent<string, KEventArgs> args)
    {
        RoleModel rm = ModelManager.Instance.GetModel<RoleModel>();
        // The replace reply clears the pending roll, so UpdateView goes back to the baptize
        // buttons and a blank after column.
        roleInfo = rm.getRole(roleInfo.roleId);
        updateAttrValue = null;
        UpdateView(roleInfo);
    }

    void Refrash(KBaseEvent<string, KEventArgs> args)
    {
        RoleOpr.HPRoleBaptizeRet result = args.data.Get("PROTO_VO") as RoleOpr.HPRoleBaptizeRet;

        // UpdateView reads entry attrId - 1, so this list needs at least as many entries as the
        // highest attrId shown, which is at most 4.
        updateAttrValue = result.values;

        RoleModel rm = ModelManager.Instance.GetModel<RoleModel>();

        roleInfo = rm.getRole(roleInfo.roleId);

        UpdateView(roleInfo);
    }

    public void UpdateView(Player.RoleInfo roleInfo)
    {
        roleData d = DataManager.Instance.GetData<roleData>(roleInfo.itemId);

        roleProlael.text = DataManager.Instance.getVar("prof" + roleInfo.prof);


        // Cost is level times 500, so a level 12 role shows 6000.
        goldLabel.text = ((roleInfo.level * 500)).ToString();


        levelLabel.text = "LV." + roleInfo.level;

        headIcon.spriteName = d.prof.ToString();

        namelabel.text = d.name;


        // prof 1001 shows "attr1", 1002 shows "attr2", and any other value shows "attr3".
        if (roleInfo.prof == 1001)
        {
            mainAttLabel.text = DataManager.Instance.getVar("attr1");
        }
        else if (roleInfo.prof == 1002)
        {
            mainAttLabel.text = DataManager.Instance.getVar("attr2");
        }
        else
        {
            mainAttLabel.text = DataManager.Instance.getVar("attr3");
        }


        UILabel a_attributeLabel = null;
        UILabel b_attributeLabel = null;

        if (updateAttrValue == null)
        {
            transform.Find("SureBts").gameObject.SetActive(false);
            transform.Find("BaptizeBts").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("SureBts").gameObject.SetActive(true);
            transform.Find("BaptizeBts").gameObject.SetActive(false);
        }

        int newValue = 0;

        for (int i = 0; i < roleInfo.baseAttr.attribute.Count; i++)
        {
            Attribute.Attr attr = roleInfo.baseAttr.attribute[i];

            // Only attributes with attrId up to 4 have labels, and each label is found by attrId
            // rather than by list position.
            if (attr.attrId > 4)
                continue;

            b_attributeLabel = transform.Find("middle_contant/BeforeAttribute/txt/AttrLabel" + attr.attrId).GetComponent<UILabel>();

            a_attributeLabel = transform.Find("middle_contant/AfterAttribute/txt/AttrLabel" + attr.attrId).GetComponent<UILabel>();

            b_attributeLabel.text = attr.attrValue.ToString();

            if (updateAttrValue == null)
            {
                a_attributeLabel.text = string.Empty;
            }
            else
            {
                newValue = updateAttrValue[attr.attrId - 1];

                // For example, old 120 and rolled 135 gives green "135(+15)", and rolled 110 gives
                // red "110(-10)", with the minus coming from the negative difference. Equal values
                // print plainly; [rrggbb]...[-] is NGUI colour markup.
                if (newValue - attr.attrValue > 0)
                {
                    a_attributeLabel.text = "[00ff00]" + newValue.ToString() + "(+" + (newValue - attr.attrValue) + ")[-]";
                }
                else if (newValue - attr.attrValue < 0)
                {
                    a_attributeLabel.text = "[ff0000]" + newValue.ToString() + "(" + (newValue - attr.attrValue) + ")[-]";
                }
                else
                {
                    a_attributeLabel.text = newValue.ToString();
                }
            }
        }
    }

    public void CancelBaptize()
    {
        // Clears the roll locally without any request; UpdateView then blanks the after labels
        // again and restores the baptize buttons.
        updateAttrValue = null;

        UILabel a_attributeLabel = null;

        for (int i = 0; i < roleInfo.baseAttr.attribute.Count; i++)
        {
            Attribute.Attr attr = roleInfo.baseAttr.attribute[i];

            if (attr.attrId > 4)
                continue;

            a_attributeLabel = transform.Find("middle_contant/AfterAttribute/txt/AttrLabel" + attr.attrId).GetComponent<UILabel>();

            a_attributeLabel.text = string.Empty;
        }

        UpdateView(roleInfo);
    }

    public void SureReplace()
    {
        RoleOpr.HPRoleAttrReplace msgBody = new RoleOpr.HPRoleAttrReplace();

        msgBody.roleId = roleInfo.roleId;

        // Request 6009 carries only roleId; its result arrives through ROLE_REPLACE_M, which
        // ReplaceAttribute handles.
        PacketManager.getInstance().sendProto(6009, msgBody);

        LoadingMCManager.Instance.StartLoading("RoleCommand");
    }
    void Update()
    {
    }

    public void StartBaptizeByGod()
    {
        // The four StartBaptizeBy methods differ only in type, 1 to 4, each sent as request 6007;
        // the reply comes back through ROLE_BAPTIZE_M to Refrash.
        RoleOpr.HPRoleBaptize msgBody = new RoleOpr.HPRoleBaptize();

        msgBody.roleId = roleInfo.roleId;

        msgBody.type = 1;

        PacketManager.getInstance().sendProto(6007, msgBody);

        LoadingMCManager.Instance.StartLoading("RoleCommand");
    }

    public void StartBaptizeByAdvace()
    {
        RoleOpr.HPRoleBaptize msgBody = new RoleOpr.HPRoleBaptize();

        msgBody.roleId = roleInfo.roleId;

        msgBody.type = 2;

        PacketManager.getInstance().sendProto(6007, msgBody);

        LoadingMCManager.Instance.StartLoading("RoleCommand");
    }

    public void StartBaptizeByPro()
    {
        RoleOpr.HPRoleBaptize msgBody = new RoleOpr.HPRoleBaptize();

        msgBody.roleId = roleInfo.roleId;

        msgBody.type = 3;

        PacketManager.getInstance().sendProto(6007, msgBody);

        LoadingMCManager.Instance.StartLoading("RoleCommand");
    }

    public void StartBaptizeByMaster()
    {
        RoleOpr.HPRoleBaptize msgBody = new RoleOpr.HPRoleBaptize();

        msgBody.roleId = roleInfo.roleId;

        msgBody.type = 4;

        PacketManager.getInstance().sendProto(6007, msgBody);

        LoadingMCManager.Instance.StartLoading("RoleCommand");
    }
}
