// Stand-in for the platform sign-in and billing SDK (TGameSDK): its settings and calls; it pays for nothing.
using System;
using System.Collections;
using System.Collections.Generic;

public class TGameSDK
{
	/// <summary>Base URL of the account server, ending in "/"; the host sets it (runs: the local stand-in).</summary>
	public static string MainServerURL = "";
	public static string SCURITYCODE = "TGAMESDK";
	public static string Version = "1.0.0";
	public static string SdkVersion = "1.0.0";
	public static string PartnerId = "1";

	/// <summary>What the platform sign-in gave: its open id and the token fields sent to public/token.</summary>
	public static string PartnerOpenId = "";
	public static Hashtable TokenNode = new Hashtable();

	public static string SessionId = "";
	public static string AccountId = "";
	public static string UserName = "";
	public static string UserId = "";
	public static string NickName = "";
	public static string AreaId = "";
	public static string RoleLevel = "1";

	public static bool IsAppstoreReview;
	public static bool IsShareToFriend;
	public static bool IsAppstorePayType;

	/// <summary>The device fields uploaded to account/deviceinfo, filled by getDeviceInfo.</summary>
	public static Hashtable DeviceInfoNode = new Hashtable();

	/// <summary>The last user info handed over by setUserInfo (JSON).</summary>
	public static string UserInfo;

	/// <summary>Every order handed to buyTGameSDK (JSON), oldest first. None is ever paid.</summary>
	public static List<string> Orders = new List<string>();

	public static void getDeviceInfo()
	{
		DeviceInfoNode["device"] = Environment.MachineName;
		DeviceInfoNode["os"] = Environment.OSVersion.ToString();
	}

	public static void setUserInfo(string json)
	{
		UserInfo = json;
	}

	/// <summary>Keeps the order; no payment is made, so the order stays unpaid.</summary>
	public static void buyTGameSDK(string order)
	{
		Orders.Add(order);
	}
}
