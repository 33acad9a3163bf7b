/// <summary>
/// Settings of the mercenary screen.
/// </summary>
public class MercenaryContent
{
	/// <summary>
	/// The equip parts a mercenary wears.
	/// </summary>
	public static int[] EquipIDs = new int[] { 1, 2, 3, 4, 5, 6 };
}
