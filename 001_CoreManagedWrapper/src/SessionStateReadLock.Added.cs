using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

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

		public virtual IStateRecord<SessionState,ASessionSentinelData> GetObject()
		{
			throw new System.NotSupportedException("SessionStateReadLock.GetObject: the native core gives no accessor for it");
		}
	}
}
