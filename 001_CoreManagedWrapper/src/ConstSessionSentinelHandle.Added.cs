using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

// Members that the classes of ConstSessionSentinelHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ConstSessionSentinelHandle
	{
		public virtual unsafe void forceDispose()
		{
			NativeSentinelReadRef* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
