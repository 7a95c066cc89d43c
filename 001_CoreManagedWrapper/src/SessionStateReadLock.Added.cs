using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

// Members that the classes of SessionStateReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class SessionStateReadLock
	{
		public unsafe SessionStateReadLock(NativeSessionStateLockRef* p, IConstSharedOwner<IStateRecord<SessionState,ASessionSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<SessionState,ASessionSentinelData> GetObject()
		{
			return new SessionStateRecord((NativeStateRecordRef*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
