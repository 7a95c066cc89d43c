using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of InvitationLinkStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class InvitationLinkStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<LinkState, AInvitationLinkData>> GetReadLock()
		{
			Garrimex.Util.NativeInvitationLinkLock nativeLock;
			return new InvitationLinkStateLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
