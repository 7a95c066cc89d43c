using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of MediumRoamingProfileHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MediumRoamingProfileHandle
	{
		public virtual unsafe void forceDispose()
		{
			brk* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28U);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
