/*
 * Sends signed requests to the main game server and routes each reply into game state or the UI.
 * Each form method gathers string fields into a dictionary, appends sig() of that dictionary to
 * its JSON, URL-escapes the result as the code query parameter, and starts the matching coroutine.
 * Each coroutine waits for its WWW request, decodes the reply and acts mainly when codeOf gives
 * "0". The token reply fills TGameSDK.SessionId, AccountId and UserName and then starts the
 * server-list request. Most later forms send those fields, so they rely on the token step having
 * succeeded. Several failure paths turn the code into a notice through DataManager.getErrorCode.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using SimpleJSON;

public class SDKUtility:MonoBehaviour {
	public const string SDK_SERVERLIST = "SDKUtility.SDK_SERVERLIST";
	public const string GM_FEEDBACKINFO = "SDKUtility.GM_FEEDBACKINFO";
	
	private static SDKUtility instance=null;
	
	/// <summary>
	/// Created on first access. It builds a GameObject named SDKUtility, adds this component to it
	/// and keeps that component, because coroutines need a live MonoBehaviour to run on.
	/// </summary>
	public static SDKUtility Instance
	{
		get
		{
			if(instance==null)
			{
				GameObject gameObject=new GameObject("SDKUtility");
				gameObject.AddComponent("SDKUtility");
				instance=gameObject.GetComponent<SDKUtility>();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Sends the client version, SDK version and partner id to public/init. The reply can force an
	/// upgrade prompt.
	/// </summary>
	public void noticeForm()
	{
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["version"] = TGameSDK.Version;
		kwargs["sdkversion"] = TGameSDK.SdkVersion;
		kwargs["partner_id"] = TGameSDK.PartnerId;
		// The code parameter is the JSON text followed directly by its signature, escaped as one
		// string. Every form below builds its URL the same way.
		StartCoroutine(postNotice(TGameSDK.MainServerURL + "public/init/?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	/// <summary>
	/// Acts only when the code is "0" and content.versiondata.enforce is "1". It then posts
	/// ShowTipPanel with the upgrade text, an empty title and a hideButton entry. Any other code,
	/// including -1 for a failed or unparsable reply, ends without any message.
	/// </summary>
	private IEnumerator postNotice (string _URL_LINK) {
		WWW www = new WWW(_URL_LINK);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log(_URL_LINK);
		Debug.Log(www.text);
		
		string code = codeOf(data);
		if("0" == code)
		{
			Hashtable con = (Hashtable)data["content"];
			Hashtable items = (Hashtable)con["versiondata"];
			string enforceStr = items["enforce"].ToString();
			if(enforceStr == "1")
			{
				Params param = new Params();
				param.Set("title",string.Empty);
				param.Set("text",items["upgradetext"].ToString());
				param.Set("hideButton",string.Empty);
				ApplicationFacade.GetInstance().SendNotification("ShowTipPanel",param);
			}
		}
	}
	
	/// <summary>
	/// Copies every TokenNode entry as a string. partner_id is set after the loop, so it overrides
	/// any partner_id the token node holds.
	/// </summary>
	public void tokenForm()
	{
		Debug.Log("tokenForm---------------");
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		Debug.Log(""+TGameSDK.PartnerOpenId+"   "+TGameSDK.PartnerId);
		foreach(DictionaryEntry de in TGameSDK.TokenNode)
		{
			Debug.Log("tokenform  ke:"+de.Key.ToString());
			kwargs[de.Key.ToString()] = de.Value.ToString();
		}
		kwargs["partner_id"] = TGameSDK.PartnerId;
		Debug.Log("mainserverurl:");
		Debug.Log(TGameSDK.MainServerURL);
		StartCoroutine(postTokenToMainServer(TGameSDK.MainServerURL+ "public/token/?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	
	/// <summary>
	/// Parses with SimpleJSON rather than MiniJSON. An unparsable reply becomes an empty JSONClass,
	/// and a missing or empty code is treated as "-1". Either way the reply goes down the error
	/// path.
	/// </summary>
	public IEnumerator postTokenToMainServer(string _url) {
		Debug.Log("_ss"+_url);
		WWW www = new WWW(_url);
		yield return www;
		JSONNode data = JSONNode.Parse(www.text) ?? new JSONClass();
		Debug.Log("WWW:");
		Debug.Log(www.text);
		Debug.Log("code 1: "+data["code"].Value);
		string code = data["code"].Value == "" ? "-1" : data["code"].Value;
		Debug.Log("code 2: "+code);
		if(code == "0"){
			JSONNode content=data["content"];
			// These must be stored before serverListForm runs, because that call reads AccountId
			// and SessionId when it builds its parameters.
			TGameSDK.SessionId = content["sessionid"].Value;
			TGameSDK.AccountId = content["account_id"].Value;
			TGameSDK.UserName = content["username"].Value;
			Debug.Log("AccountId:"+TGameSDK.AccountId);
			serverListForm();
			TGameSDK.getDeviceInfo();
		}
		else
		{
			// int.Parse needs a numeric code. The -1 from a failed request is looked up the same
			// way as a server code, and its text is pushed as a one-item notice list.
			string errorCodeStr = DataManager.Instance.getErrorCode(int.Parse(code));
			List<string> list = new List<string>();
			list.Add(errorCodeStr);
			NoticeManager.Instance.PushNoticeList(list);
		}
	}
	
	/// <summary>
	/// Uses the account id and session stored by the token step.
	/// </summary>
	public void serverListForm()
	{
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["sessionid"] = TGameSDK.SessionId;
		StartCoroutine(postServerList(TGameSDK.MainServerURL + "user/list?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	/// <summary>
	/// Hands the whole decoded reply, not just its content, to the login screen.
	/// </summary>
	public IEnumerator postServerList(string _url)
	{
		WWW www = new WWW(_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log("postServerList");
		Debug.Log(www.text);
		string code = codeOf(data);
		if(code == "0")
		{
			KEventArgs args = new KEventArgs();
			args.Set("serverlist",data);
			// If no Login(Clone) object exists at this path, a successful list is dropped without
			// notice.
			if(GameObject.Find("/UI Root/Manager/Login(Clone)"))
			{
				GameObject.Find("/UI Root/Manager/Login(Clone)").GetComponent<LoginUIContent>().OnServerListRet(args);
			}
		}
		else
		{
			string errorCodeStr = DataManager.Instance.getErrorCode(int.Parse(code));
			List<string> list = new List<string>();
			list.Add(errorCodeStr);
			NoticeManager.Instance.PushNoticeList(list);
			Debug.Log("------postServerList-----errorcode-------"+code);
		}
	}
	
	/// <summary>
	/// num is sent under nums as a string. UserId and AreaId must already be set; ServerItem
	/// assigns AreaId when a server is chosen.
	/// </summary>
	public void orderForm(int num,string productId)
	{	
		Debug.Log("-------orderForm--------");
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["nums"] = num.ToString();
		kwargs["sessionid"] = TGameSDK.SessionId;
		kwargs["user_id"] = TGameSDK.UserId;
		kwargs["area_id"] = TGameSDK.AreaId;
		kwargs["product_id"] = productId;
		StartCoroutine(postOrder(TGameSDK.MainServerURL + "order/create?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postOrder(string _url)
	{
		WWW www = new WWW(_url);
		Debug.Log("postOrder url :"+_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);		
		string code = codeOf(data);
		Debug.Log("----receive order data------"+www.text);
		if(code == "0")
		{
			// Each orderinfo value is converted with ToString, so a number reaches buyTGameSDK as
			// its string form inside a flat JSON object.
			Hashtable content = (Hashtable)data["content"];
			Hashtable orderinfo = (Hashtable)content["orderinfo"];
			JSONClass json = new JSONClass();
			foreach (DictionaryEntry ht in orderinfo)
			{
				json.Add(ht.Key.ToString(),ht.Value.ToString());
			}
			TGameSDK.buyTGameSDK(json.ToString()); 
		}
		else
		{
			string errorCodeStr = DataManager.Instance.getErrorCode(int.Parse(code));
			List<string> list = new List<string>();
			list.Add(errorCodeStr);
			NoticeManager.Instance.PushNoticeList(list);
			Debug.Log("------postorder-----errorcode-------"+code);
		}
	}
	/// <summary>
	/// Uploads the role's nickname together with the account, session, user and area ids.
	/// </summary>
	public void newUserForm()
	{
        Debug.Log("----------newUserForm----------");
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["sessionid"] = TGameSDK.SessionId;
		kwargs["user_id"] = TGameSDK.UserId;
		kwargs["nickname"] = TGameSDK.NickName;
		kwargs["area_id"] = TGameSDK.AreaId;
		StartCoroutine(postNewUser(TGameSDK.MainServerURL + "user/upload?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postNewUser(string _url)
	{
		WWW www = new WWW(_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		string code = codeOf(data);
		if(code == "0"){
			// Content entries are copied as strings. Then level is set from TGameSDK.RoleLevel,
			// replacing any level key the server sent, before the JSON goes to setUserInfo. A
			// failure is only logged.
			Hashtable lastLogin=data["content"] as Hashtable;
			JSONClass json = new JSONClass();
			foreach (DictionaryEntry ht in lastLogin)
			{
				json.Add(ht.Key.ToString(),ht.Value.ToString());
			}
			json["level"] = (JSONNode)TGameSDK.RoleLevel;
			TGameSDK.setUserInfo(json.ToString());
		}
		else{
			Debug.Log("------postNewUser-----errorcode-------"+code);
		}
	}
	
	/// <summary>
	/// 给传入的字典类参数签名
	/// </summary>
	/// <param name="data">要签名的参数字典</param>
	/// <returns>string</returns>
	public string sig(Dictionary<string,string> data){
        // The digest covers the security code, the same jsonEncode text that is placed in the URL,
        // and the security code again, with the whole string upper-cased. Changing any value or
        // the key order changes the JSON and so the signature.
        return MD5.create((TGameSDK.SCURITYCODE+MiniJSON.MiniJSON.jsonEncode(data)+TGameSDK.SCURITYCODE).ToUpper());
	}
	
	// A reply that failed or holds no code counts as code -1, the network error.
	private static string codeOf(Hashtable data){
		return data == null || data["code"] == null ? "-1" : data["code"].ToString();
	}
	
	/// <summary>
	/// Sends the given beta code under the key code to public/betacode.
	/// </summary>
	public void betacodeForm(string code)
	{
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["code"] = code;
		StartCoroutine(postBetacode(TGameSDK.MainServerURL + "public/betacode?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postBetacode(string _url)
	{
		WWW www = new WWW(_url);
		yield return www;	
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
	}
	
	/// <summary>
	/// Asks configure/module for feature switches for the current account, user and area.
	/// </summary>
	public void configure()
	{
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["sessionid"] = TGameSDK.SessionId;
		kwargs["user_id"] = TGameSDK.UserId;
		kwargs["area_id"] = TGameSDK.AreaId;
		StartCoroutine(postConfigure(TGameSDK.MainServerURL + "configure/module?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postConfigure(string _url)
	{
		Debug.Log(_url);
		WWW www = new WWW(_url);
		yield return www;
		Debug.Log(www.text);		
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log("postConfigure");
		string code = codeOf(data);
		if(code == "0")
		{
			Debug.Log("1");
			Hashtable content = (Hashtable)data["content"];
			Debug.Log("2");
			Hashtable module = (Hashtable)content["module"];
			Debug.Log("3");
			Debug.Log(module["invitecard"].ToString());
			// invitecard and share must decode as JSON booleans. Any other type makes a cast
			// throw, which ends the coroutine before both flags are updated.
			TGameSDK.IsAppstoreReview = (bool)module["invitecard"];
			TGameSDK.IsShareToFriend = (bool)module["share"];
			if(TGameSDK.IsAppstoreReview)
			{
				Debug.Log("review true");
			}
			else	
			{
				Debug.Log("review false");
			}
		}
	}

	/// <summary>
	/// Consumes the given card id for the current user and area.
	/// </summary>
	public void invitecard(string cardid)
	{
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["cardid"] = cardid;
		kwargs["sessionid"] = TGameSDK.SessionId;
		kwargs["user_id"] = TGameSDK.UserId;
		kwargs["area_id"] = TGameSDK.AreaId;
		StartCoroutine(postInvitecard(TGameSDK.MainServerURL + "invitecard/consume?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postInvitecard(string _url)
	{
		Debug.Log(_url);
		WWW www = new WWW(_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log("postInvitecard");
		Debug.Log(www.text);
		string code = codeOf(data);
		if(code == "0")
		{
			KEventArgs args = new KEventArgs();
			Hashtable content=(Hashtable)data["content"];
			// The same rewards args go to two dispatchers under DailyGiftPanel.CDKey, so listeners
			// on MessegeCenter and on the model dispatcher both receive them.
			args.Set("rewards",content["rewards"]);
			MessegeCenter.Instance.Dispach(DailyGiftPanel.CDKey,args);
			ModelManager.Instance.kDispatcher.Dispach(DailyGiftPanel.CDKey,args);
			Debug.Log(www.text);
		}
		else
		{
			string errorCodeStr = DataManager.Instance.getErrorCode(int.Parse(code));
			List<string> list = new List<string>();
			list.Add(errorCodeStr);
			NoticeManager.Instance.PushNoticeList(list);
		}
	}
	
	/// <summary>
	/// Device entries are added after account_id, sessionid and version. A device key with one of
	/// those names replaces the earlier value.
	/// </summary>
	public void deviceInfo()
	{
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["sessionid"] = TGameSDK.SessionId;
		kwargs["version"] =  TGameSDK.Version;
		foreach(DictionaryEntry de in TGameSDK.DeviceInfoNode)
		{
			Debug.Log("DeviceInfoNode  ke:"+de.Key.ToString()+"    value:"+de.Value.ToString());
			kwargs[de.Key.ToString()] = de.Value.ToString();
		}
		StartCoroutine(postDeviceInfo(TGameSDK.MainServerURL + "account/deviceinfo?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postDeviceInfo(string _url)
	{
		Debug.Log("postDeviceInfo url :"+_url);
		WWW www = new WWW(_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log("postInvitecard");
		Debug.Log(www.text);
	}
	
	/// <summary>
	/// Posts the feedback text and its type together with the current ids to feedback/create.
	/// </summary>
	public void feedbackForm(string content,string type)
	{
		Debug.Log("feedbackForm");
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["content"] = content;
		kwargs["type"] = type;
		kwargs["sessionid"] = TGameSDK.SessionId;
		kwargs["user_id"] = TGameSDK.UserId;
		kwargs["area_id"] = TGameSDK.AreaId;
		StartCoroutine(postFeedback(TGameSDK.MainServerURL + "feedback/create?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator postFeedback(string _url)
	{
		Debug.Log("postFeedback url :"+_url);
		WWW www = new WWW(_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log("postFeedback");
		Debug.Log(www.text);
		
	}
	
	public void feedbackListForm()
	{
		Debug.Log("feedbackListForm");
		Dictionary<String,String> kwargs = new Dictionary<String,String>();
		kwargs["account_id"] = TGameSDK.AccountId;
		kwargs["user_id"] = TGameSDK.UserId;
		kwargs["area_id"] = TGameSDK.AreaId;
		kwargs["sessionid"] = TGameSDK.SessionId;
		// The request always asks for page 1 of the list.
		kwargs["page"] =  "1";
		StartCoroutine(getFeedbackList(TGameSDK.MainServerURL + "feedback/list?code=" + WWW.EscapeURL(MiniJSON.MiniJSON.jsonEncode(kwargs)+sig(kwargs))));
	}
	public IEnumerator getFeedbackList(string _url)
	{
		Debug.Log("postFeedback url :"+_url);
		WWW www = new WWW(_url);
		yield return www;
		Hashtable data = (Hashtable)MiniJSON.MiniJSON.jsonDecode(www.text);
		Debug.Log("postFeedback");
		Debug.Log(www.text);
		string code = codeOf(data);
		if(code=="0")
		{
			KEventArgs args = new KEventArgs();
			Hashtable content=(Hashtable)data["content"];
			// as ArrayList gives null when feedbacklist is missing or is not a list, and that null
			// is dispatched unchanged.
			ArrayList feedbacklist=content["feedbacklist"] as ArrayList;
			args.Set("feedbacklist",feedbacklist);
			ModelManager.Instance.kDispatcher.Dispach(GM_FEEDBACKINFO,args);
			Debug.Log(www.text);
		}
	}
}
