using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;

// Members that the classes of NativeControllerHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeControllerHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeControllerLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
