using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of VersionSentinelLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	unsafe partial class VersionSentinelLock
	{
		public unsafe VersionSentinelLock(NativeVersionSentinelLock* p, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData> GetObject()
		{
			return new VersionSentinelRecord((NativeEventArgs2*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
