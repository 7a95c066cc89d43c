using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of SessionSentinelOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class SessionSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstSessionSentinel> GetReadLock()
		{
			NativeSentinelReadRef nativeLock;
			return new ConstSessionSentinelReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<ISessionSentinel> GetWriteLock()
		{
			NativeSentinelWriteRef nativeLock;
			return new SessionSentinelWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
