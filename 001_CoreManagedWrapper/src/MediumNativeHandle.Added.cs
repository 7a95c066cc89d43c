using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of MediumNativeHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MediumNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			bri* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28U);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
