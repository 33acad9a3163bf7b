using System;
using System.Text;

public class MD5
{
	/// <summary>
	/// The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.
	/// </summary>
	public static string create(string text)
	{
		byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
		return Convert.ToHexString(hash).ToLowerInvariant();
	}
}
