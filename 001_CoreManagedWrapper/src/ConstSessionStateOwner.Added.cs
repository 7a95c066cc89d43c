using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstSessionStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ConstSessionStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<SessionState,ASessionSentinelData>> GetReadLock()
		{
			NativeSessionStateLockRef nativeLock;
			return new SessionStateReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
