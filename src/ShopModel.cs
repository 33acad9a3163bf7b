/*
 * Holds the shop items last received and the refresh count; ShopCommand replaces both as a whole.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopModel:BaseModel{
	
	//current list showing on the page
	private List<Shop.ShopItemInfo> currentShopItems=new List<Shop.ShopItemInfo>();

	public int refreshCount=0;
	public ShopModel()
	{

	}
	
	public void setShopList(List<Shop.ShopItemInfo> list)
	{
		// Keeps the given list itself, so getShopItemList returns that same instance.
		currentShopItems=list;
	}
	
	public List<Shop.ShopItemInfo> getShopItemList()
	{
		return currentShopItems;
	}
	
	public void setRefreshCount(int count)
	{
		refreshCount=count;
	}
	
	
}
