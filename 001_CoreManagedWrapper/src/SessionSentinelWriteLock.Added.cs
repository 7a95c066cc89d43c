using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of SessionSentinelWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionSentinelWriteLock
	{
		public unsafe SessionSentinelWriteLock(NativeSentinelWriteRef* p, ISharedOwner<IConstSessionSentinel,ISessionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}
