using System.Collections.Generic;

/// <summary>
/// The battle reports received from the server, in arrival order.
/// </summary>
public class BattleModel : BaseModel
{
    /// <summary>
    /// Battle types as the server sends them in battleType (BattleHUD: 2 and 6 show the boss icon).
    /// </summary>
    public enum BattleType
    {
        CHALLENGE_BOSS = 2,
        FAST_BATTLE = 4,
        TOWER = 5,
        FORMATION_BATTLE = 6,
    }

    public List<Battle.BattleInfo> battleInfoList = new List<Battle.BattleInfo>();
    public int waitingBattleTime;

    public int NumBattleInfoList()
    {
        return battleInfoList.Count;
    }

    public void ClearBattleInfoList()
    {
        battleInfoList.Clear();
    }

    public void AddBattleInfo(Battle.BattleInfo info)
    {
        battleInfoList.Add(info);
    }
}
