using UnityEngine;

/// <summary>
/// The mercenary screen.
/// </summary>
public class MercenaryContent : MonoBehaviour
{
	/// <summary>
	/// The equip parts a mercenary wears.
	/// </summary>
	public static int[] EquipIDs = new int[] { 1, 2, 3, 4, 5, 6 };
}
