using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of AuthHandleWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthHandleWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeAuthHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
