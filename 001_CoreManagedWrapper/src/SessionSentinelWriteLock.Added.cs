using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

// Members that the classes of SessionSentinelWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionSentinelWriteLock : ISessionSentinel
	{
		public unsafe SessionSentinelWriteLock(NativeSentinelWriteRef* p, ISharedOwner<IConstSessionSentinel,ISessionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual ISessionSentinel GetObject()
		{
			return this;
		}
	}
}
