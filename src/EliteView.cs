/// <summary>
/// The elite battle panel; it replaces the battle content while shown (show/hide turn its node
/// on and off).
/// </summary>
public class EliteView : BaseUIContent
{
}
