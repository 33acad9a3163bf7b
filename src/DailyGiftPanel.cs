/// <summary>
/// Names of the daily gift panel.
/// </summary>
public class DailyGiftPanel
{
	/// <summary>
	/// Raised with "rewards" when an invite card (CD key) has been used.
	/// </summary>
	public static string CDKey = "DailyGiftPanel.CDKey";
}
