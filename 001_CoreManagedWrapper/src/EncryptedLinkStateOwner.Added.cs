using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of EncryptedLinkStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class EncryptedLinkStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<LinkState, AEncryptedLinkData>> GetReadLock()
		{
			throw new System.NotSupportedException("EncryptedLinkStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
