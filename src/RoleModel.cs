/*
 * Holds the player's roles, along with the role table row type. roleData fills its fields from one
 * table row. RoleModel keeps roleInfos and tracks the role with type 1 as mainRole. After each add
 * or merge it calls refreshEquip, which has EquipModel swap in every equipment id held in parts 1
 * to 10. Lookups by role id, profession, equipment and ring item scan the lists in order and
 * return the first match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class roleData : BaseData
{
    public int id;
    public int prof;
    public int level;
    public int exp;
    public string name;
    public string skills;
    public string pic;
    public string icon;
    public roleData()
        : base()
    { }

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        // Each field reads the table column of the same name.
        id = ReadInt("id");
        prof = ReadInt("prof");
        level = ReadInt("level");
        exp = ReadInt("exp");
        name = ReadString("name");
        skills = ReadString("skills");
        pic = ReadString("pic");
        icon = ReadString("icon");
    }

    /// <summary>
    /// The table is keyed by the id column.
    /// </summary>
    public override int getId()
    {
        return id;
    }
}

public class RoleModel : BaseModel
{
    public static string REFRESH_ROLE = "RoleRefresh";
    public static string FIGHTING_ROLE = "REPLACE_ROLE";
    public static string REFRESH_RING = "RoleModel.REFRESH_RING";
    public const bool Is3dRole = true;
    public Player.RoleInfo mainRole;
    public List<Player.RoleInfo> roleInfos = new List<Player.RoleInfo>();
    public List<Player.RoleInfo> RoleInfos
    {
        get
        {
            return roleInfos;
        }
        // Merges rather than replaces: each incoming role replaces the stored one with the same
        // roleId and moves to the end. Merging [B'(2)] into [A(1), B(2)] gives [A, B']. A role
        // with type 1 becomes mainRole, and if several have that type the last one wins.
        set
        {
            if (roleInfos == null) roleInfos = value;
            foreach (Player.RoleInfo roleInfo in value)
            {
                if (roleInfo.type == 1)
                {
                    mainRole = roleInfo;
                }
                int index = GetRoleIndex(roleInfo.roleId);
                if (index != -1)
                {
                    roleInfos.RemoveAt(index);
                }
                roleInfos.Add(roleInfo);
            }
            refreshEquip();
        }
    }
    public bool ContainRole(Player.RoleInfo roleInfo)
    {
        foreach (Player.RoleInfo RInfo in roleInfos)
        {
            if (RInfo.roleId == roleInfo.roleId)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Applies the same merge rule as the RoleInfos setter to one role, then refreshes equipment.
    /// </summary>
    public void AddRoleInfo(Player.RoleInfo roleInfo)
    {
        if (roleInfo.type == 1)
        {
            mainRole = roleInfo;
        }
        int index = GetRoleIndex(roleInfo.roleId);
        if (index != -1)
        {
            roleInfos.RemoveAt(index);
        }
        roleInfos.Add(roleInfo);
        refreshEquip();
    }
    /// <summary>
    /// Scans parts 1 to 10 of every role and calls swapEquip for each non-zero equipment id.
    /// </summary>
    private void refreshEquip()
    {
        EquipModel em = ModelManager.Instance.GetModel<EquipModel>();
        foreach (Player.RoleInfo ri in roleInfos)
        {
            for (int n = 1; n <= 10; n++)
            {
                long eid = getEquipIdByPart(ri, n);
                if (eid > 0) em.swapEquip(eid);
            }
        }
    }
    /// <summary>
    /// Returns the id of the first equip in that part, or 0 when the part is empty.
    /// </summary>
    public long getEquipIdByPart(Player.RoleInfo roleInfo, int part)
    {
        foreach (Player.RoleEquip equip in roleInfo.equips)
        {
            if (equip.part == part)
                return equip.equipId;
        }
        return 0L;
    }

    /// <summary>
    /// Returns the first role whose parts 1 to 10 hold the id, or null.
    /// </summary>
    public Player.RoleInfo getEquipOwner(long equipId)
    {
        foreach (Player.RoleInfo ri in roleInfos)
        {
            for (int n = 1; n <= 10; n++)
            {
                if (getEquipIdByPart(ri, n) == equipId)
                    return ri;
            }
        }
        return null;
    }

    public string getNameByProfessionId(string professionId)
    {
        Dictionary<int, BaseData> roleData = DataManager.Instance.GetAllData<roleData>();
        roleData dataT = null;
        foreach (KeyValuePair<int, BaseData> item in roleData)
        {
            dataT = item.Value as roleData;
            // Only the number before the first comma counts, so "3,5" matches prof 3, and
            // int.Parse throws if that part is not numeric. Returns the first matching row's name,
            // or an empty string.
            if (dataT.prof == int.Parse(professionId.Split(","[0])[0]))
            {
                return dataT.name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// These main-role getters fall back to an empty name or to 0 until a type 1 role has been
    /// received.
    /// </summary>
    public string getMainRoleName()
    {
        if (mainRole != null) return mainRole.name;

        return string.Empty;
    }

    public int GetMainRoleLevel()
    {
        return mainRole != null ? mainRole.level : 0;
    }

    public int GetMainRoleProf()
    {
        return mainRole != null ? mainRole.prof : 0;
    }

    internal Player.RoleInfo getRole(int roleId)
    {
        foreach (Player.RoleInfo ri in roleInfos)
        {
            if (ri.roleId == roleId)
            {
                return ri;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the list position, not the role id, or -1 when the role is absent.
    /// </summary>
    public int GetRoleIndex(int id)
    {
        for (int i = 0; i < RoleInfos.Count; i++)
        {
            if (RoleInfos[i].roleId == id)
                return i;
        }
        return -1;
    }
    public Player.RoleInfo getRoleByProf(int prof)
    {
        foreach (Player.RoleInfo RInfo in roleInfos)
        {
            if (RInfo.prof == prof)
            {
                return RInfo;
            }
        }
        return null;
    }

    internal void removeEquipFromRole(Player.RoleInfo roleInfo, long equipId)
    {
        Player.RoleEquip equip = null;
        // If several equips share the id, only the last one found is removed per call.
        foreach (Player.RoleEquip rE in roleInfo.equips)
        {
            if (rE.equipId == equipId)
            {
                equip = rE;
            }
        }
        if (equip != null)
        {
            roleInfo.equips.Remove(equip);
        }
    }

    /// <summary>
    /// True when any ring record has that item id.
    /// </summary>
    public bool RingIsActive(int id)
    {
        bool result = false;

        foreach (Player.RoleRingInfo role in roleRingInfos)
        {
            if (role.itemId == id)
            {
                result = true;
                break;
            }
        }
        return result;
    }
    public List<Player.RoleRingInfo> roleRingInfos = new List<Player.RoleRingInfo>();
}
