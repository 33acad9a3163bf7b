/// <summary>
/// Opcodes of the role and recharge modules and the generic response. Recharge sits in 11xxx,
/// so its values are 10000 + the packet subcode, as RechargeCommand compares.
/// </summary>
public static class ProtoDef
{
	public enum Response
	{
		SC_HP_Response = 101,
	}

	public enum SubRole
	{
		CS_HP_ROLE_CREATE = 6001,
		SC_HP_ROLE_CREATE = 6002,
		SC_HP_ROLE_INFO_CHANGE = 6004,
		SC_HP_ROLE_REPLACE = 6006,
		// reply to the baptize request 6007
		SC_HP_ROLE_BAPTIZE = 6008,
		// reply to the attribute replace request 6009
		SC_HP_ROLE_BAPTIZE_REPLACE = 6010,
	}

	public enum SubRecharge
	{
		CS_HP_SHOP_LIST_FETCH = 11001,
		SC_HP_SHOP_LIST_SYNC = 11002,
	}
}
