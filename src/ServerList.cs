/*
 * Builds the server selection popup from the server-list table passed to show under serverlist.
 * UpdateView turns content.arealist into ServerItem children of the all-servers grid. When
 * content.lastlogin exists, it puts that one server in the recent grid and moves the full list
 * lower to make room. The popup listens for CloseMenu only between show and hide. A ServerItem
 * click dispatches that event, and the handler calls ClosePop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServerList : KUIContent
{
	private UIGrid recentGrid;
	private UIGrid allServerGrid;
	private UIWidget serverList;
	private UIWidget lastLoginServerList;
	private Hashtable serverListTable;
	public GameObject serverItemPref;
	/// <summary>
	/// Set by ServerItem.chooseServer to the clicked entry.
	/// </summary>
	public static ServerItemInfo curServerInfo;
	public static string CloseMenu = "ServerList.CloseMenu";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void Awake () {
		base.Awake();
		serverList = transform.Find("Container/serverList").GetComponent<UIWidget>();
		lastLoginServerList = transform.Find("Container/lastLoginList").GetComponent<UIWidget>();
		allServerGrid = transform.Find("Container/serverList/serverScroller/Grid").GetComponent<UIGrid>();
		recentGrid = transform.Find("Container/lastLoginList/serverScroller/Grid").GetComponent<UIGrid>();
	}
	
	private void OnCloseMenu(KBaseEvent<string,KEventArgs> args)
	{
		ClosePop();
	}
	
	override public void show(Params param)
	{
		base.show(param);
		serverListTable = param.Get("serverlist") as Hashtable;
		// The listener is removed again in hide, so show and hide must stay paired.
		MessegeCenter.Instance.AddModelListenner(ServerList.CloseMenu, OnCloseMenu);
		UpdateView();
	}
	
	override public void hide()
	{
		base.hide();
		MessegeCenter.Instance.RemoveModelListener(ServerList.CloseMenu, OnCloseMenu);
	}
	
	override public void show()
	{
		base.show();
	}
	
	public void UpdateView()
	{
		List<ServerItemInfo> allServerList = new List<ServerItemInfo>();
		// Without a table or a content key, the grids keep whatever they showed before.
		if((null == serverListTable) || (!serverListTable.ContainsKey("content")))
		{
			return;
		}
		Hashtable listTable = serverListTable["content"] as Hashtable;
		// content must hold arealist as a list. Each entry needs id, name, sockethost, and a
		// socketport that parses as an int.
		ArrayList serverArrList = listTable["arealist"] as ArrayList;
		for(int i=0;i<serverArrList.Count;i++)
		{
			Hashtable serverHashTable = serverArrList[i] as Hashtable;
			ServerItemInfo itemInfo = new ServerItemInfo();
			itemInfo.serverId =  serverHashTable["id"].ToString();
			itemInfo.serverName = serverHashTable["name"].ToString();
			itemInfo.serverIp = serverHashTable["sockethost"].ToString();
			itemInfo.port = int.Parse(serverHashTable["socketport"].ToString());
			allServerList.Add(itemInfo);
		}
		//servers you logined in last time
		Hashtable last = listTable["lastlogin"] as Hashtable;
		if(null!=last)
		{
			lastLoginServerList.gameObject.SetActive(true);
			serverList.transform.localPosition = new Vector3(1f,221,0f);
			// Clearing with an empty list first removes old recent entries, so only the last-login
			// item remains.
			refreshList(recentGrid,new List<ServerItemInfo>());
			GameObject obj = NGUITools.AddChild(recentGrid.gameObject, serverItemPref);
			ServerItem item = obj.GetComponent<ServerItem>();
			ServerItemInfo itemInfo = new ServerItemInfo();
			itemInfo.serverId =  last["id"].ToString();
			itemInfo.serverName = last["name"].ToString();
			itemInfo.serverIp = last["sockethost"].ToString();
			itemInfo.port = int.Parse(last["socketport"].ToString());
			item.update(itemInfo);
		}
		else
		{
			lastLoginServerList.gameObject.SetActive(false);
			// With no recent list, the full list moves up from y 221 to y 370 to take its place.
			serverList.transform.localPosition = new Vector3(1f,370,0f);
		}

		// The full list is rebuilt in both branches.
		refreshList(allServerGrid,allServerList);
		
	}
	
	/// <summary>
	/// Removes the grid's current children through RemoveChild, then adds one prefab instance per
	/// info in list order.
	/// </summary>
	private void refreshList(UIGrid grid,List<ServerItemInfo> serverInfoList)
	{
		foreach(Transform node in grid.GetChildList())
		{
			grid.RemoveChild(node);
		}
		foreach(ServerItemInfo itemInfo in serverInfoList)
		{
			GameObject obj = NGUITools.AddChild(grid.gameObject, serverItemPref);
			ServerItem item = obj.GetComponent<ServerItem>();
			item.update(itemInfo);
		}
	}
}
