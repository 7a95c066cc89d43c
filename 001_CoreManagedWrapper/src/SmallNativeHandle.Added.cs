using Garrimex.Util;
using DotNetApiInterface;
using System;
using System.Runtime.ExceptionServices;
using System.Security;

// Members that the classes of SmallNativeHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SmallNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.brh* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.DestroyRoamingProfileAndFree(p, 1u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
