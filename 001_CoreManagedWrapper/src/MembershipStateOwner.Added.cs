using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of MembershipStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class MembershipStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<TresorMembershipState, AMemberData>> GetReadLock()
		{
			Garrimex.Util.NativeMemberLock nativeLock;
			return new MemberStateLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
