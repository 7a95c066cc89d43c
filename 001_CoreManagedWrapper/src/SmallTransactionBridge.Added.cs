using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of SmallTransactionBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SmallTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstRoamingProfile, IRoamingProfile> GetOwnedData()
		{
			throw new System.NotSupportedException("SmallTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}
