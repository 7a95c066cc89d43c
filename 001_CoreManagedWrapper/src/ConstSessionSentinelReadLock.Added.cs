using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

// Members that the classes of ConstSessionSentinelReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ConstSessionSentinelReadLock : IConstSessionSentinel
	{
		public unsafe ConstSessionSentinelReadLock(NativeSentinelReadRef* p, IConstSharedOwner<IConstSessionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstSessionSentinel GetObject()
		{
			return this;
		}
	}
}
