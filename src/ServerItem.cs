/*
 * Shows one server entry as a clickable label. A click records that server as the current choice
 * and closes the list.
 */
using UnityEngine;

public class ServerItem : KUIContent
{
	public UILabel label;
	public UIButton button;
	private ServerItemInfo itemInfo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {

    }
	
    void Awake()
    {
        base.Awake();
		label = transform.Find("Label").GetComponent<UILabel>();
		button = transform.GetComponent<UIButton>();
		// Clicks on the button's object call chooseServer.
		UIEventListener.Get(button.gameObject).onClick = delegate(GameObject go)
		{
			chooseServer();
		};
    }
	
	/// <summary>
	/// Stores the choice in ServerList.curServerInfo, PlayerPrefs and TGameSDK.AreaId, then
	/// dispatches SelectItem before CloseMenu. serverId must parse as an integer, and update must
	/// have run first or itemInfo is null.
	/// </summary>
	private void chooseServer()
	{
		ServerList.curServerInfo = itemInfo;
		PlayerPrefs.SetString("ServerNameKey",itemInfo.serverName);
		PlayerPrefs.SetInt("ServerId",int.Parse(itemInfo.serverId));
		PlayerPrefs.SetString("ServerIPKey",itemInfo.serverIp);
		PlayerPrefs.SetInt("ServerPortKey",itemInfo.port);
		KEventArgs args = new KEventArgs();
		args.Set("serverName",itemInfo.serverName);
		TGameSDK.AreaId = itemInfo.serverId.ToString();
		MessegeCenter.Instance.Dispach(LoginUIContent.SelectItem,args);
		MessegeCenter.Instance.Dispach(ServerList.CloseMenu,args);
	}
	
	internal void update(ServerItemInfo itemInfo)
	{
		this.itemInfo = itemInfo;
		// Keeps the info for later clicks and shows the name with a fixed suffix character.
		label.text = itemInfo.serverName + "服";
	}
}
