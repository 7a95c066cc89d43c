using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

// Members that the classes of NativeHandleBase3.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeHandleBase3
	{
		public virtual unsafe void forceDispose()
		{
			NativeHandleRef* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
