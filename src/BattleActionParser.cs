/// <summary>
/// Builds battle log and result lines from the fight-log templates (Data/fightLog.txt).
/// </summary>
public class BattleActionParser
{
    private static BattleActionParser instance = new BattleActionParser();

    public static BattleActionParser GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// The template with this id filled with args; an unknown id gives an empty line.
    /// </summary>
    public string GetFightLogConfigText(int id, string[] args)
    {
        return HTMLTextParser.FillParams(DataManager.Instance.GetText("fightLog", id.ToString()) ?? string.Empty, args);
    }
}
