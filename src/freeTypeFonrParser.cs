/// <summary>
/// Free-form text templates (Data/freeType.txt), such as the enemy line of the battle log.
/// </summary>
public class freeTypeFonrParser
{
    public static string GetFreeTypeText(int id, string[] args)
    {
        return HTMLTextParser.FillParams(DataManager.Instance.GetText("freeType", id.ToString()), args);
    }
}
