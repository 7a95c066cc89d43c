using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;

// Members that the classes of ControllerWrapperBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ControllerWrapperBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeController* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
