using System;
using System.Collections.Generic;

/// <summary>
/// Costs and lookups of the godly equipment operations, from godlyAttrData and godlyLevelExpData.
/// </summary>
public class FormulaUtil
{
    /// <summary>
    /// The godly bonus (godlyAttrData id) that equipment of this part gets in bonus slot 1 or 2;
    /// 0 when the table has none.
    /// </summary>
    public static int GetGodlyAttrIdByPart(int part, int slot)
    {
        foreach (BaseData data in DataManager.Instance.GetAllData<godlyAttrData>().Values)
        {
            godlyAttrData attr = (godlyAttrData)data;
            if (attr.part == part && attr.slot == slot) return attr.id;
        }
        return 0;
    }

    /// <summary>
    /// The coins of the item's highest star level (at least 1) in godlyLevelExpData.
    /// </summary>
    private static int StarCoin(Equip.EquipInfo equipInfo)
    {
        int level = Math.Max(1, Math.Max(equipInfo.starLevel, equipInfo.starLevel2));
        return DataManager.Instance.GetData<godlyLevelExpData>(level).coin;
    }

    /// <summary>
    /// Swallowing costs the star coins of every swallowed item.
    /// </summary>
    public static int GetSwallowGlod(Equip.EquipInfo equipInfo, List<Equip.EquipInfo> swallowed)
    {
        int coin = 0;
        foreach (Equip.EquipInfo e in swallowed)
        {
            coin += StarCoin(e);
        }
        return coin;
    }

    /// <summary>
    /// Passing bonuses on costs the star coins of the item that holds them (the receiver when it
    /// has any, else the source).
    /// </summary>
    public static int GetExtendsGlod(Equip.EquipInfo equipInfo, Equip.EquipInfo beEquipInfo)
    {
        return StarCoin(EquipModel.GetGodlyId(equipInfo) > 0 ? equipInfo : beEquipInfo);
    }

    /// <summary>
    /// Merging two items costs the star coins of both.
    /// </summary>
    public static int GetCompoundCoin(Equip.EquipInfo equipInfo, Equip.EquipInfo beEquipInfo)
    {
        return StarCoin(equipInfo) + StarCoin(beEquipInfo);
    }
}
