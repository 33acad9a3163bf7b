/*
 * Handles a role's skill-bag packet: deserializes HPSkillInfo, replaces that role's three bag
 * lists in SkillModel, then sends ROLE_SKILLS_CHANGED and dispatches RoleModel.REFRESH_ROLE. A
 * parse failure is logged and skips the updates. The SkillSyncCommand loading indicator, started
 * by ChangeSkillUIContent's save, is ended either way.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ProtoBuf;
using Skill;


public class SkillSyncCommand : MacroCommand
{
    public static string LOADING_NAME = "SkillSyncCommand";

    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        Packet pkg = notification.Body as Packet;
        System.IO.Stream stream = pkg.generateStream();

        try
        {
            Skill.HPSkillInfo msg = Serializer.Deserialize<Skill.HPSkillInfo>(stream);

            List<int> skillId1 = msg.skillId1;
            List<int> skillId2 = msg.skillId2;
            List<int> skillId3 = msg.skillId3;
            int roleId = msg.roleId;

            SkillModel model = ModelManager.Instance.GetModel<SkillModel>();

            // skillId1 to skillId3 go to keys _PRE[1] to _PRE[3] plus roleId, the same keys
            // ChangeSkillUIContent reads by skillType.
            model.updataRoleSkill(SkillCommand._PRE[1] + roleId, skillId1);
            model.updataRoleSkill(SkillCommand._PRE[2] + roleId, skillId2);
            model.updataRoleSkill(SkillCommand._PRE[3] + roleId, skillId3);
            SendNotification("ROLE_SKILLS_CHANGED");
            ModelManager.Instance.kDispatcher.Dispach(RoleModel.REFRESH_ROLE);
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError(e);
        }
        LoadingMCManager.Instance.EndLoading(LOADING_NAME);
    }
}
