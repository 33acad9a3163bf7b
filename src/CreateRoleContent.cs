/*
 * Drives a character creation screen. Start loads four name-part lists from name library rows 1 to
 * 4 as JSON arrays, finds the 3D role models and pops a first-game notice. GetRoleItem reads the
 * selected profession from six toggles in roleGroup. ChangeDescribe uses that profession to update
 * the description, the profession sprite, the visible model and a slide-in tween, and it calls
 * RandomName to fill the name label. OnCreateRole sends the chosen slot and the label text as a
 * create request, so RandomName and OnCreateRole depend on Start having run first.
 */
using UnityEngine;
using System.Collections;

public class CreateRoleContent : KUIContent
{
    public UnityEngine.Transform[] roleGroup;
    public UISprite ProfType;
    RolesModel rolesModel;

    public GameObject nameLabel;
    public UILabel DesLabel;
    public UILabel WordLabel;

    public GameObject role;

    private System.Collections.ArrayList first_name_arr;
    private System.Collections.ArrayList middle_name_arr;
    private System.Collections.ArrayList second_name_arr1; //棍，男性
    private System.Collections.ArrayList second_name_arr2; //棍，女性

    /// <summary>
    /// Indexed by the 1-based slot from GetRoleItem, so ChangeDescribe never uses entry 0; slot 3
    /// shows sprite "t3".
    /// </summary>
    private string[] prfSprite = new string[] { string.Empty, "t1", "t2", "t3", "t4", "t5", "t6" };

    void Start()
    {
        // Requires a scene object named "3Droles" with a RolesModel component, whose Roles list
        // ChangeDescribe indexes from 0 to 5.
        rolesModel = GameObject.Find("3Droles").GetComponent<RolesModel>();
        // Each row's value must decode to a JSON array, or the cast throws and the later lists
        // stay null.
        first_name_arr = (System.Collections.ArrayList)MiniJSON.MiniJSON.jsonDecode(DataManager.Instance.GetData<nameLibData>(1).value.ToString());
        middle_name_arr = (System.Collections.ArrayList)MiniJSON.MiniJSON.jsonDecode(DataManager.Instance.GetData<nameLibData>(2).value.ToString());
        second_name_arr1 = (System.Collections.ArrayList)MiniJSON.MiniJSON.jsonDecode(DataManager.Instance.GetData<nameLibData>(3).value.ToString());
        second_name_arr2 = (System.Collections.ArrayList)MiniJSON.MiniJSON.jsonDecode(DataManager.Instance.GetData<nameLibData>(4).value.ToString());
        GameObject NoticeObj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.PublicNotice], false);
        Params param = new Params();
        param.Set("text", GetLangValue("@FirstGameNotice"));
        param.Set("title", GetLangValue("@HintTitle"));
        param.Set("TYPE", "1");
        UIManager.Instance.PopUI(NoticeObj, param);
    }

    public void RandomName()
    {
        // A slot of 0 means no toggle is on, and the label then gets a prompt instead of a name.
        int roleItemId = GetRoleItem();
        if (roleItemId == 0)
        {
            GetComponentInChildrenByName<UILabel>(nameLabel, "Label").text = "请选择职业";
            return;
        }
        string roleName = string.Empty;
        // The name is built as a first part, then a middle part, then a last part. Random.Range
        // with integers excludes the upper bound, so each index falls in 0 to Count-1 and every
        // list must be non-empty.
        int count = first_name_arr.Count;
        roleName += first_name_arr[UnityEngine.Random.Range(0, count)];
        count = middle_name_arr.Count;
        roleName += middle_name_arr[UnityEngine.Random.Range(0, count)];
        // Slots 1 to 3 take the last part from second_name_arr1, and slots 4 to 6 take it from
        // second_name_arr2.
        if (roleItemId == 1 || roleItemId == 2 || roleItemId == 3)
        {
            count = second_name_arr1.Count;
            roleName += second_name_arr1[UnityEngine.Random.Range(0, count)];
        }
        else
        {
            count = second_name_arr2.Count;
            roleName += second_name_arr2[UnityEngine.Random.Range(0, count)];
        }
        GetComponentInChildrenByName<UILabel>(nameLabel, "Label").text = roleName;
    }
    public void OnCreateRole()
    {
        int roleItemId = GetRoleItem();
        // Sends whatever the label currently shows, whether a random name or text set elsewhere.
        // RoleCommand handles the reply as SC_HP_ROLE_CREATE.
        string roleName = GetComponentInChildrenByName<UILabel>(nameLabel, "Label").text;

        if (roleItemId == 0)
        {
            Debug.LogError("请选择职业");
            return;
        }
        if (string.IsNullOrEmpty(roleName))
        {
            Debug.LogError("姓名不能为空");
            return;
        }
        Player.HPRoleCreate proto = new Player.HPRoleCreate();
        proto.roleItemId = roleItemId;
        proto.roleName = roleName;
        PacketManager.getInstance().sendProto((int)ProtoDef.SubRole.CS_HP_ROLE_CREATE, proto);
    }
    /// <summary>
    /// Returns the 1-based position of the checked toggle among the first six roleGroup entries, or
    /// 0 if none is checked. If several are on, the last wins: toggles 2 and 5 on gives 5.
    /// roleGroup needs at least six entries, each with a UIToggle.
    /// </summary>
    private int GetRoleItem()
    {
        int roleItemId = 0;
        for (int i = 0; i < 6; i++)
        {
            Transform rInfo = roleGroup[i];
            UIToggle toggle = rInfo.GetComponent<UIToggle>();
            if (toggle.value)
            {
                roleItemId = i + 1;
            }
        }
        return roleItemId;
    }
    public void ChangeDescribe()
    {
        int toggleValue = GetRoleItem();
        if (toggleValue == 0)
        {
            return;
        }
        // The slot is the roleData key, and its prof picks the language keys; prof 2 reads
        // "@DescriptionJob2" and "@JobKey2".
        int profId = DataManager.Instance.GetData<roleData>(toggleValue).prof;
        DesLabel.text = DataManager.Instance.parseLanSymbol("@DescriptionJob" + profId);
        WordLabel.text = DataManager.Instance.parseLanSymbol("@JobKey" + profId);

        RandomName();
        #region Models
        // Shows only the model at index slot-1 and hides the other five.
        for (int i = 1; i <= 6; i++)
        {
            if (toggleValue == i)
            {
                ProfType.spriteName = prfSprite[i];

                rolesModel.Roles[i - 1].SetActive(true);

            }
            else
            {
                rolesModel.Roles[i - 1].SetActive(false);
            }
        }
        #endregion

        // Moves the role 100 units right, then tweens it back to x 0 over 0.9 seconds while
        // keeping its y. The curve's starting tangent of 2 makes it start fast and ease to a stop.
        role.transform.localPosition = new Vector3(100, 0, 0);
        TweenPosition tp = TweenPosition.Begin(role, 0.9f, new Vector3(0, role.transform.localPosition.y, 0));
        tp.delay = 0f;

        tp.animationCurve = new AnimationCurve(new Keyframe(0, 0, 2, 2), new Keyframe(1, 1, 0, 0));

    }
}
