using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

// Members that the classes of SessionStateLockHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionStateLockHandle
	{
		public virtual unsafe void forceDispose()
		{
			NativeSessionStateLockRef* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
