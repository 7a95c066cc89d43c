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

		public override ISharedOwner<IConstRoamingProfile, IRoamingProfile> GetOwnedData()
		{
			Garrimex.Util.brk owner;
			return Module1.WrapSharedRoamingProfile(Module1.RoamingProfile_GetOwnedData(&owner, GetNativePointer()));
		}
	}
}
