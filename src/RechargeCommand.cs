/*
 * Handles recharge packets by turning the shop list reply into a RECHARGE_INFO event on the model
 * dispatcher. The event carries the reply's items under "items", and RechargeUIContent listens for
 * it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.IO;


public class RechargeCommand : MacroCommand
{
	public static string RECHARGE_INFO = "RECHARGE_INFO";
	public static string FIRST_RECHARGE_ICON = "FIRST_RECHARGE_ICON";
    override public void Execute(INotification notification)
    {
        base.Execute(notification);
        Packet p = notification.Body as Packet;
        Stream stream = p.generateStream();
        int subCode = p.getSubcode();
        // The case labels hold full codes, so the subcode is offset by 10000 before matching;
        // subcode 5 is compared as 10005. Codes that match no case are ignored.
        int code = 10000 + subCode;
        switch (code)
        {
            // 商品列表
            case (int)ProtoDef.SubRecharge.SC_HP_SHOP_LIST_SYNC:
                Recharge.HPShopListSync shopList = ProtoBuf.Serializer.Deserialize<Recharge.HPShopListSync>(stream);
                KEventArgs args = new KEventArgs();
                args.data["items"] = shopList.shopItems;
                args.data["test"] = "test";
                ModelManager.Instance.kDispatcher.Dispach(RECHARGE_INFO, args);
                break;
        }
    }
}
