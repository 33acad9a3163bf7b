using UnityEngine;

/// <summary>
/// The login screen.
/// </summary>
public class LoginUIContent : BaseUIContent
{
	/// <summary>
	/// Raised with "serverName" when a server is chosen from the server list.
	/// </summary>
	public static string SelectItem = "LoginUIContent.SelectItem";
	
	/// <summary>
	/// Pops the server list with the account server's answer as "serverlist".
	/// </summary>
	public void OnServerListRet(KEventArgs args)
	{
		Params param = new Params();
		param.Set("serverlist", args.Get("serverlist"));
		GameObject obj = AssetManager.GetInstances().GetGameObject(UIManager.POP_Path[UIManager.PopName.ServerList]);
		UIManager.Instance.PopUI(obj, param);
	}
}
