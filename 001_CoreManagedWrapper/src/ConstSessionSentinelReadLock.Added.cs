using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstSessionSentinelReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ConstSessionSentinelReadLock
	{
		public unsafe ConstSessionSentinelReadLock(NativeSentinelReadRef* p, IConstSharedOwner<IConstSessionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
