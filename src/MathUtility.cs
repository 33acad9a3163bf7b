/*
 * Parity test; -3 % 2 is -1, so negative odd values count.
 */
namespace QuickUnity.Utilitys
{
	public class MathUtility
	{
		public static bool IsOdd(int value)
		{
			return value % 2 != 0;
		}
	}
}
