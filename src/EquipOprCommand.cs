using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// The reply to an equip operation (swallow 5006, extend 5008, compound 5032): the equip that
/// changed takes its place in EquipModel and the equips used up leave the bag.
/// </summary>
public class EquipOprCommand : BaseCommand
{
	/// <summary>
	/// Loading entry started while an equip operation request is out.
	/// </summary>
	public static string EQUIP_LOADINGNAME = "EquipOprCommand";
	
	/// <summary>
	/// Raised when equips leave the bag.
	/// </summary>
	public static string REMOVE_EQUIPS = "EquipOprCommand.REMOVE_EQUIPS";

	public override void Execute(INotification notification)
	{
		Packet packet = notification.Body as Packet;
		EquipOpr.HPEquipOprRet ret = ProtoBuf.Serializer.Deserialize<EquipOpr.HPEquipOprRet>(packet.generateStream());
		EquipModel model = modelManager.GetModel<EquipModel>();
		if (ret.equipInfo != null)
		{
			foreach (List<Equip.EquipInfo> list in new[] { model.equips, model.roleEquips })
			{
				int index = list.FindIndex(e => e.id == ret.equipInfo.id);
				if (index >= 0)
				{
					list[index] = ret.equipInfo;
				}
			}
		}
		model.equips.RemoveAll(e => ret.removedEquipIds.Contains(e.id));

		modelManager.Dispach(REMOVE_EQUIPS);
		modelManager.Dispach("RefreshEquipBagShow");
		LoadingMCManager.Instance.EndLoading(EQUIP_LOADINGNAME);
	}
}
