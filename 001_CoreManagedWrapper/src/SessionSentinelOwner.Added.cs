using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of SessionSentinelOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstSessionSentinel> GetReadLock()
		{
			throw new System.NotSupportedException("SessionSentinelOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<ISessionSentinel> GetWriteLock()
		{
			throw new System.NotSupportedException("SessionSentinelOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
