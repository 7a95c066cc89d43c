using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of EncryptedLinkStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class EncryptedLinkStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<LinkState, AEncryptedLinkData>> GetReadLock()
		{
			Garrimex.Util.NativeEncryptedLinkLock nativeLock;
			return new EncryptedLinkStateLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
