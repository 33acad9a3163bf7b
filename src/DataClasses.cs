using System.Collections.Generic;

/// <summary>
/// Bag item. type selects what ToolUse offers (1 combine, 2 gem level-up, 7 claim, 8 and 12 open,
/// 10 recycle/exchange, 14 synthesis, 25 donation). A gem that can level up names its next item in
/// levelUpItem and its cost: the experience cap, coins and a count of another item.
/// </summary>
public class itemData : BaseData
{
    public int id;
    public int type;
    public int quality;
    public int levelUpItem;
    public string name;
    public string icon;
    public string desc;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        id = ReadInt("id");
        type = ReadInt("type");
        quality = ReadInt("quality");
        levelUpItem = ReadInt("levelUpItem");
        name = ReadString("name");
        icon = ReadString("icon");
        desc = ReadString("desc");
    }

    public int getLevelUpCostExpMax() { return ReadInt("expMax"); }
    public int getLevelUpCostCoins() { return ReadInt("costCoins"); }
    public int getLevelUpItemId() { return ReadInt("costItem"); }
    public int getLevelUpItemCount() { return ReadInt("costItemCount"); }
}

/// <summary>
/// Equipment. part is the slot (1-10), prof the profession that wears it, equipAttr a comma list
/// of attrType_value.
/// </summary>
public class equipData : BaseData
{
    public int quality;
    public int level;
    public int star;
    public int part;
    public int prof;
    public string name;
    public string icon;
    public string partName;
    public string equipAttr;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        quality = ReadInt("quality");
        level = ReadInt("level");
        star = ReadInt("star");
        part = ReadInt("part");
        prof = ReadInt("prof");
        name = ReadString("name");
        icon = ReadString("icon");
        partName = ReadString("partName");
        equipAttr = ReadString("equipAttr");
    }
}

/// <summary>
/// VIP level (id): the recharge that reaches it and the purchases it allows a day.
/// </summary>
public class vipPrivilegeData : BaseData
{
    public int gold;
    public int buyCoinTimes;
    public int buyFastFightTimes;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        gold = ReadInt("gold");
        buyCoinTimes = ReadInt("buyCoinTimes");
        buyFastFightTimes = ReadInt("buyFastFightTimes");
    }
}

/// <summary>
/// Role level (id) and the experience it takes to the next level.
/// </summary>
public class roleLevelExpData : BaseData
{
    public int exp;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        exp = ReadInt("exp");
    }
}

/// <summary>
/// Godly bonus: the part and bonus slot (1 or 2) it belongs to, its attribute, base value and
/// display kind, and attrAdd, a comma list of the bonus per star level in hundredths of a percent.
/// </summary>
public class godlyAttrData : BaseData
{
    public int id;
    public int part;
    public int slot;
    public int attrType;
    public int basicArtrType;
    public int attrShowType;
    public string attrAdd;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        id = ReadInt("id");
        part = ReadInt("part");
        slot = ReadInt("slot");
        attrType = ReadInt("attrType");
        basicArtrType = ReadInt("basicArtrType");
        attrShowType = ReadInt("attrShowType");
        attrAdd = ReadString("attrAdd");
    }
}

/// <summary>
/// Godly star level (id): the experience that fills it and the coins an operation on an item of
/// that level costs.
/// </summary>
public class godlyLevelExpData : BaseData
{
    public int exp;
    public int coin;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        exp = ReadInt("exp");
        coin = ReadInt("coin");
    }
}

public class mapData : BaseData
{
    public string name;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        name = ReadString("name");
    }
}

/// <summary>
/// A player property that can be awarded (coins, experience...).
/// </summary>
public class UserPropertyData : BaseData
{
    public string name;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        name = ReadString("name");
    }
}

/// <summary>
/// Buff; gain 1 marks a buff that helps its bearer.
/// </summary>
public class buffData : BaseData
{
    public int gain;
    public string name;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        gain = ReadInt("gain");
        name = ReadString("name");
    }
}

public class skillData : BaseData
{
    public int id;
    public int profLimit;
    public int levelLimit;
    public string name;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        id = ReadInt("id");
        profLimit = ReadInt("profLimit");
        levelLimit = ReadInt("levelLimit");
        name = ReadString("name");
    }
}

/// <summary>
/// Keyed by a mercenary's star level; id is the number of skills open from that level on.
/// </summary>
public class mercenarySkillOpenCfgData : BaseData
{
    public int id;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        id = ReadInt("id");
    }

    public override int getId()
    {
        return ReadInt("starLevel");
    }
}

/// <summary>
/// Name parts for random role names; value is a JSON array of strings.
/// </summary>
public class nameLibData : BaseData
{
    public string value;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        value = ReadString("value");
    }
}

public class ringData : BaseData
{
    public string name;
    public string icon;

    public override void initData(Dictionary<string, string> item)
    {
        base.initData(item);
        name = ReadString("name");
        icon = ReadString("icon");
    }
}
