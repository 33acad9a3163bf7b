using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's equipment: the free items in the bag and the items roles wear. Lists come sorted
/// by quality in SortType order.
/// </summary>
public class EquipModel : BaseModel
{
    public const string CHECK_NEWEQUIP = "EquipModel.CHECK_NEWEQUIP";
    public const string NEWEQUIP_UPDATE = "EquipModel.NEWEQUIP_UPDATE";
    public const string CHECK_BAGFULL = "EquipModel.CHECK_BAGFULL";

    public enum SortType
    {
        ASC,
        DESC,
    }

    public List<Equip.EquipInfo> equips = new List<Equip.EquipInfo>();
    public List<Equip.EquipInfo> roleEquips = new List<Equip.EquipInfo>();

    /// <summary>
    /// 1 when the item has the first godly bonus, 2 the second, 3 both; 0 for none or no item.
    /// </summary>
    public static int GetGodlyId(Equip.EquipInfo equipInfo)
    {
        if (equipInfo == null) return 0;
        return (equipInfo.godlyAttrId != 0 ? 1 : 0) | (equipInfo.godlyAttrId2 != 0 ? 2 : 0);
    }

    private static equipData Data(Equip.EquipInfo equipInfo)
    {
        return DataManager.Instance.GetData<equipData>(equipInfo.equipId);
    }

    private static List<Equip.EquipInfo> Sort(IEnumerable<Equip.EquipInfo> list, SortType sort)
    {
        return (sort == SortType.ASC ? list.OrderBy(e => Data(e).quality) : list.OrderByDescending(e => Data(e).quality)).ToList();
    }

    /// <summary>
    /// An item a role now wears leaves the bag.
    /// </summary>
    public void swapEquip(long equipId)
    {
        Equip.EquipInfo equipInfo = getEquipInfo(equipId);
        if (equipInfo != null)
        {
            equips.Remove(equipInfo);
            roleEquips.Add(equipInfo);
        }
    }

    /// <summary>
    /// A bag item by its id, or null.
    /// </summary>
    public Equip.EquipInfo getEquipInfo(long id)
    {
        return equips.Find(e => e.id == id);
    }

    /// <summary>
    /// A bag or worn item by its id, or null.
    /// </summary>
    public Equip.EquipInfo GetEquipInfoByAll(long id)
    {
        return getEquipInfo(id) ?? roleEquips.Find(e => e.id == id);
    }

    public int getFreeEquipCount()
    {
        return equips.Count;
    }

    /// <summary>
    /// Bag items with godly bonuses, without except. A part of 0 or less takes any part; a godly
    /// id of 0 or less any bonus, else only items with the same bonus slots.
    /// </summary>
    public List<Equip.EquipInfo> getAllGodlyEquipByPart(int part, int godlyId, SortType sort, Equip.EquipInfo except)
    {
        return Sort(equips.Where(e => GetGodlyId(e) > 0 && (godlyId <= 0 || GetGodlyId(e) == godlyId)
            && (part <= 0 || Data(e).part == part) && (except == null || e.id != except.id)), sort);
    }

    /// <summary>
    /// As getAllGodlyEquipByPart, lowest quality first.
    /// </summary>
    public List<Equip.EquipInfo> GetAllGodlyEquip(int godlyId, int part, Equip.EquipInfo except)
    {
        return getAllGodlyEquipByPart(part, godlyId, SortType.ASC, except);
    }

    public List<Equip.EquipInfo> getAllNotGodEquipByPart(int part, SortType sort)
    {
        return Sort(equips.Where(e => GetGodlyId(e) == 0 && Data(e).part == part), sort);
    }

    /// <summary>
    /// Bag items of this part that this profession wears, in bag order.
    /// </summary>
    public List<Equip.EquipInfo> getEquipByPartAndProf(int part, int prof)
    {
        return equips.FindAll(e => Data(e).part == part && Data(e).prof == prof);
    }

    public List<Equip.EquipInfo> getEquipByPartAndProfToQuality(int part, int prof, SortType sort)
    {
        return Sort(getEquipByPartAndProf(part, prof), sort);
    }

    /// <summary>
    /// Bit (part - 1) is set when the bag holds an item of that part for the role's profession of
    /// a higher quality than the one the role wears there (any, for an empty slot).
    /// </summary>
    public int GetNewInfoById(int roleId)
    {
        RoleModel rm = ModelManager.Instance.GetModel<RoleModel>();
        Player.RoleInfo role = rm.getRole(roleId);
        if (role == null) return 0;
        int info = 0;
        for (int part = 1; part <= 10; part++)
        {
            Equip.EquipInfo worn = GetEquipInfoByAll(rm.getEquipIdByPart(role, part));
            int quality = worn != null ? Data(worn).quality : 0;
            if (getEquipByPartAndProf(part, role.prof).Exists(e => Data(e).quality > quality))
            {
                info |= 1 << (part - 1);
            }
        }
        return info;
    }
}
