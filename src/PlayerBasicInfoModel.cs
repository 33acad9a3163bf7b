/// <summary>
/// The player's account state the screens read: money, VIP, reputation, bag size, current map and
/// the fight counters (remaining and bought today).
/// </summary>
public class PlayerBasicInfoModel : BaseModel
{
    /// <summary>
    /// coin and gold are longs, unlike the int counters below; each getter returns its field
    /// unchanged.
    /// </summary>
    public long coin;
    public long gold;
    public int vipLevel;
    public int recharge;
    public int reputation;
    public int equipBagSize;
    public int curMapId;
    /// <summary>
    /// Each fight kind keeps a pair of counters: times left and times bought. The quick battle pair
    /// is named fastFight.
    /// </summary>
    public int fastFightTimes;
    public int fastFightBuyTimes;
    public int bossFightTimes;
    public int bossFightBuyTimes;
    public int eliteFightTimes;
    public int eliteFightBuyTimes;

    public long getCoin() { return coin; }
    public long getGold() { return gold; }
    public int getVipLevel() { return vipLevel; }
    public int getRecharge() { return recharge; }
    public int getReputationValue() { return reputation; }
    public int getCurrentEquipBagSize() { return equipBagSize; }
    public int getCurMapId() { return curMapId; }
    public int GetQuickBattleRemainingTimes() { return fastFightTimes; }
    public int GetQuickBattleBoughtTimes() { return fastFightBuyTimes; }

    /// <summary>
    /// Plain setter: it stores the value and dispatches no model event.
    /// </summary>
    public void UpdateBossFightTimes(int times)
    {
        bossFightTimes = times;
    }

    public void UpdateBossFightBuyTimes(int times)
    {
        bossFightBuyTimes = times;
    }

    /// <summary>
    /// The elite counters are set together, while the boss counters have one setter each.
    /// </summary>
    public void UpdateEliteTimes(int times, int buyTimes)
    {
        eliteFightTimes = times;
        eliteFightBuyTimes = buyTimes;
    }
}
