using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;

// Members that the classes of LockedTresorWrapperBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LockedTresorWrapperBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeLockedTresor* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
