using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

// Members that the classes of SessionStateHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionStateHandle
	{
		public virtual unsafe void forceDispose()
		{
			NativeSessionStateRef* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
