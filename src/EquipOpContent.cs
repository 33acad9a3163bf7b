/// <summary>
/// The popup for a worn or bagged equip; TYPE says where it was opened from.
/// </summary>
public class EquipOpContent : KUIContent
{
	public enum OpenType
	{
		Equip,
	}
}
