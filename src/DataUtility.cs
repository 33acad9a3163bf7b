/// <summary>
/// Asset paths derived from config ids.
/// </summary>
public class DataUtility
{
    /// <summary>
    /// The portrait of a monster, by its id: 2001 gives "Monsters/monster_2001".
    /// </summary>
    public static string GetMonsterAvatarImgPath(int monsterId)
    {
        return "Monsters/monster_" + monsterId;
    }
}
