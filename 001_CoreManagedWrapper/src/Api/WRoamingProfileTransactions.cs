using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The user's roaming profile (IUserHandlerTransactions.GetRoamingProfile) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WRoamingProfileTransactions : SmallTransactionBridge, IRoamingProfileTransactions
	{
		public unsafe WRoamingProfileTransactions(Garrimex.Util.brh* p) : base(p)
		{
		}
	}
}
