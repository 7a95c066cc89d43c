using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of WritableUserHandleWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WritableUserHandleWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeWritableUserHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
