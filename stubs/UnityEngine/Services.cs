// Stand-in for the Unity engine (UnityEngine): Debug, PlayerPrefs and WWW.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	/// <summary>Settings kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is string s ? s : "";
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}
	}

	/// <summary>An HTTP GET, done when constructed; a failed request has no text, as in Unity.</summary>
	public class WWW
	{
		static HttpClient http = new HttpClient();

		public string text;

		public WWW(string url)
		{
			try
			{
				text = http.GetStringAsync(url).GetAwaiter().GetResult();
			}
			catch (HttpRequestException)
			{
				text = string.Empty;
			}
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
