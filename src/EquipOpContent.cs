/// <summary>
/// Names of the popup for a worn or bagged equip; its TYPE says where it was opened from.
/// </summary>
public class EquipOpContent
{
	public enum OpenType
	{
		Equip,
	}
}
