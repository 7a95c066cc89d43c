using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of SessionStateReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionStateReadLock
	{
		public unsafe SessionStateReadLock(NativeSessionStateLockRef* p, IConstSharedOwner<IStateRecord<SessionState,ASessionSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
