using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of SmallTransactionBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class SmallTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstRoamingProfile, IRoamingProfile> GetOwnedData()
		{
			Garrimex.Util.brk owner;
			return new MediumRoamingProfileOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}
