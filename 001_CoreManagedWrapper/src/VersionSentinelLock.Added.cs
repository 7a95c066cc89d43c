using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of VersionSentinelLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	partial class VersionSentinelLock
	{
		public unsafe VersionSentinelLock(NativeVersionSentinelLock* p, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData> GetObject()
		{
			throw new System.NotSupportedException("VersionSentinelLock.GetObject: the native core gives no accessor for it");
		}
	}
}
