using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of MembershipStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MembershipStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<TresorMembershipState, AMemberData>> GetReadLock()
		{
			throw new System.NotSupportedException("MembershipStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
