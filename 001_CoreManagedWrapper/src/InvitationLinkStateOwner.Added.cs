using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of InvitationLinkStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class InvitationLinkStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<LinkState, AInvitationLinkData>> GetReadLock()
		{
			throw new System.NotSupportedException("InvitationLinkStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
