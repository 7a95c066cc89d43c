
// Members that the classes of VersionSentinelLockWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class VersionSentinelLockWrapper
	{
		public virtual unsafe void forceDispose()
		{
			NativeVersionSentinelLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
