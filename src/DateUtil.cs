public class DateUtil
{
	/// <summary>
	/// Seconds as hours, minutes and seconds: 3725 gives "1小时2分5秒".
	/// </summary>
	public static string FormatHourAndMinAndSecCN(int seconds)
	{
		return seconds / 3600 + "小时" + seconds % 3600 / 60 + "分" + seconds % 60 + "秒";
	}
}
