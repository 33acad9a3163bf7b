/*
 * Handles shop replies from the server. It decodes the packet body by subcode, stores results in
 * ShopModel or event args, and dispatches a shop event. Decoding errors are logged, and the
 * loading indicator is ended afterwards either way.
 */
using System;
using System.IO;
using UnityEngine;
using PureMVC.Patterns;

//百宝楼相关command
public class ShopCommand : MacroCommand {
	public static string LOADING_NAME="SkillCommand";
	
	public static string SHOP_INFO="SHOP_INFO";
	public static string SHOP_GOLDBUY_INFO="SHOP_GOLDBUY_INFO";
	public static int[] REFRESH_COST=new int[]{50,100,100,200,200,200,350,350,350,500};
	
	public override void Execute ( PureMVC.Interfaces.INotification notification )
	{

		base.Execute ( notification );
		Packet packet = ( Packet ) notification.Body;
		Stream stream = packet.generateStream();	
		int subcode = packet.getSubcode();
		
		try {
			ShopModel sm=ModelManager.Instance.GetModel<ShopModel>();
			// Subcodes are offsets from 10000 that match the Command values. For example, subcode
			// 3 selects the case whose Command value is 10003. Unknown subcodes do nothing.
			switch(10000 + subcode)
			{
				//返回商店信息
				//refreshCount 刷新了几次
				case (int)Command.ShopInfoRet :
					Shop.OPShopInfoRet _RetData = ProtoBuf.Serializer.Deserialize<Shop.OPShopInfoRet>(stream);
					sm.setShopList(_RetData.shopItems);
					sm.setRefreshCount(_RetData.refreshCount);
		
					// Listeners are told only after both the list and the refresh count are
					// stored.
					ModelManager.Instance.kDispatcher.Dispach(SHOP_INFO);
					
					break;
				
				//购买铜币成功返回
				case (int)Command.BuyCoinRet:
					Shop.OPBuyCoinRet buyCoinRet = ProtoBuf.Serializer.Deserialize<Shop.OPBuyCoinRet>(stream);
					KEventArgs arg=new KEventArgs();
					arg.data["coin"]=buyCoinRet.coin;
					arg.data["canBuyNums"]=buyCoinRet.canBuyNums;
					arg.data["coinNums"]=buyCoinRet.coinNums;
					arg.data["coinPrice"]=buyCoinRet.coinPrice;
					ModelManager.Instance.kDispatcher.Dispach(SHOP_GOLDBUY_INFO,arg);
					break;

			}  
		}
		catch(Exception e) {
			Debug.LogError(e);
		}	
		// This sits outside the try, so it runs even when decoding threw.
		LoadingMCManager.Instance.EndLoading( LOADING_NAME );
	}
	
}
