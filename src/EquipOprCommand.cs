/// <summary>
/// Names shared by the equip operations (swallow, extend, compound).
/// </summary>
public class EquipOprCommand
{
	/// <summary>
	/// Loading entry started while an equip operation request is out.
	/// </summary>
	public static string EQUIP_LOADINGNAME = "EquipOprCommand";
	
	/// <summary>
	/// Raised when equips leave the bag.
	/// </summary>
	public static string REMOVE_EQUIPS = "EquipOprCommand.REMOVE_EQUIPS";
}
