/*
 * If quick battles remain, starts one on the current map. Otherwise it offers to buy another with
 * diamonds when the VIP level still allows purchases, or shows an alert when it does not.
 * Confirming the purchase sends FastBuyBattle for the current map.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 显示快速战斗面板
/// </summary>
public class ShowQuickBattlePanel : BaseBattleCommand 
{
	public const string NAME = "ShowQuickBattlePanel";
	
	public ShowQuickBattlePanel() : base()
	{
	}
	
	/// <summary>
	/// 购买快速战斗次数需要的钻石数量
	/// </summary>
	private static int[] costDiamonds = new int[]{ 30, 50, 50, 90, 90, 120, 120, 150, 150 };
	
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		
		int times = playerInfoModel.GetQuickBattleRemainingTimes();
		int boughtTimes = playerInfoModel.GetQuickBattleBoughtTimes();
		int vipLevel = playerInfoModel.getVipLevel();
		vipPrivilegeData vipPrivilege = dataManager.GetData<vipPrivilegeData>(vipLevel);
		// Purchases left at this VIP level; for example, an allowance of 5 with 2 already bought
		// leaves 3.
		int leftTimes = vipPrivilege.buyFastFightTimes - boughtTimes;
		
		//如果没有快速战斗次数了
		if (times <= 0)
		{
			//如果没有达到最大购买次数，则允许购买
			if (leftTimes > 0) 
			{
				// The number already bought indexes the price table and is capped at the last
				// entry: 0 bought costs 30, and 12 bought costs 150.
				int price = costDiamonds[boughtTimes > costDiamonds.Length - 1 ? costDiamonds.Length - 1 : boughtTimes];
				
				string msg = GetLangValue("@FastBuyTimeMsg");
				// The message template is filled with the price, the VIP level and the purchases
				// left, in that order.
				msg = HTMLTextParser.FillParams(msg, new string[]{price.ToString(), vipLevel.ToString(), leftTimes.ToString()});
				
				Params param = new Params();
				param.Set("title", GetLangValue("@FastBuyTimeTitle"));
				param.Set("text", msg);
				param.Set("onOKButtonClick", new TipPanel.OKButtoClickDelegate(OnTipPanelOKButtonClick));
				
				SendNotification("ShowConfirmPanel", param);
			}
			else 
			{
				//提示购买次数不足
				Params param = new Params();
				param.Set("text", GetLangValue("@FastBuyTimeNotEnough"));
				SendNotification("ShowAlert", param);
			}
		}
		else 
		{
			//使用快速战斗
			Battle.HPFastBattle proto = new Battle.HPFastBattle();
			proto.mapId = playerInfoModel.getCurMapId();
			packetManager.sendProto((int)Command.FastBattle, proto);
		}
	}
	
		
	/// <summary>
	/// 发出购买次数的命令
	/// </summary>
	private void OnTipPanelOKButtonClick()
	{
		Battle.HPFastBattle proto = new Battle.HPFastBattle();
		proto.mapId = playerInfoModel.getCurMapId();
		packetManager.sendProto((int)Command.FastBuyBattle, proto);
	}
}
