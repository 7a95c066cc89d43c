using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeRoamingProfileHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeRoamingProfileHandle
	{
		public virtual unsafe void forceDispose()
		{
			brn* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40U);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
