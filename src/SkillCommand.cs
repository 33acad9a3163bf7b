/*
 * Handles a skill info packet: deserializes HPSkillInfoSync from the notification's Packet and
 * appends each SkillInfo to SkillModel. A failed parse is only logged, and the SkillCommand
 * loading indicator is ended in either case.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ProtoBuf;
using Skill;


public class SkillCommand : MacroCommand
{
    public static string LOADING_NAME = "SkillCommand";

    public static string SKILL_CHANGE_POP = "SKILL_CHANGE_POP";
    public static string SKILL_CHANGE_SELECT = "SKILL_CHANGE_SELECT";
    public static string SKILL_CHANGE_ORDER = "SKILL_CHANGE_ORDER";
    /// <summary>
    /// Prefixes joined with a role id to key SkillModel bags, e.g. _PRE[2] + 15 gives "s215".
    /// </summary>
    public static string[] _PRE = new string[] { string.Empty, "s1", "s2", "s3" };

    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        Packet pkg = notification.Body as Packet;
        System.IO.Stream stream = pkg.generateStream();

		try
		{
            Skill.HPSkillInfoSync msg = Serializer.Deserialize<Skill.HPSkillInfoSync>(stream);
            SkillModel model = ModelManager.Instance.GetModel<SkillModel>();
            foreach (Skill.SkillInfo skillInfo in msg.skillInfos)
            {
                model.addSkill(skillInfo);
            }


		}
		catch (System.Exception e)
		{
			UnityEngine.Debug.LogError(e);
		}
        LoadingMCManager.Instance.EndLoading(LOADING_NAME);
    }
}
