
// Members that the classes of VersionSentinelWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class VersionSentinelWrapper
	{
		public virtual unsafe void forceDispose()
		{
			NativeVersionSentinel* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
