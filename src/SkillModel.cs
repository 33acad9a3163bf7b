/*
 * Stores skills two ways: a flat list of SkillInfo records filled by SkillCommand, and per-bag id
 * lists keyed by bag prefix plus role id, filled by SkillSyncCommand.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using Skill;

public class SkillModel : BaseModel
{

    public static string SKILL_INFO_SYNC_M="SKILL_INFO_SYNC_M";

    /// <summary>
    /// Only grows; addSkill appends without checking for an existing id, and getSkillById returns
    /// the first match.
    /// </summary>
    private List<Skill.SkillInfo> skillList = new List<SkillInfo>();

    /// <summary>
    /// Keys are SkillCommand._PRE[n] + roleId, e.g. "s1" + 7 gives "s17".
    /// </summary>
    private Dictionary<string, List<int>> roleSkills = new Dictionary<string, List<int>>();
    
    public void addSkill(Skill.SkillInfo skill)
    {
        skillList.Add(skill);
    }

    /// <summary>
    /// Builds a new list on each call, so callers may change it without touching the model's list.
    /// </summary>
    public List<Skill.SkillInfo> getSkilsByRoleId(int _roleId)
    {
        List<Skill.SkillInfo> modelBackList = new List<SkillInfo>();
        int leng = skillList.Count;
        for(int i=0; i<leng; i++){
            if (_roleId == skillList[i].roleId)
            {
                modelBackList.Add(skillList[i]);
            }
        }

        return modelBackList;
    }

    public Skill.SkillInfo getSkillById(int id)
    {
        foreach (Skill.SkillInfo info in this.skillList)
        {
            if (id == info.id) { 
                return info;
            }
        }
        return null;

    }
    public void updataRoleSkill(string _roleId, List<int> _ids)
    {

        // Replaces the whole list for a key; the caller's list is stored as given.
        if (roleSkills.ContainsKey(_roleId))
        {
            roleSkills[_roleId] = _ids;
        }
        else { 
            roleSkills.Add(_roleId,_ids);
        }      
    }
    /// <summary>
    /// Returns the stored list itself, or null for a key never updated.
    /// </summary>
    public List<int> getSkillsByRoleId(string _roleIdStr)
    {
        if (roleSkills.ContainsKey(_roleIdStr))
        {
            return roleSkills[_roleIdStr];
        }

        else {
            return null;
        }


    }

}
