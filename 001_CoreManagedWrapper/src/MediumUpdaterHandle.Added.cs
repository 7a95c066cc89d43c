using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of MediumUpdaterHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MediumUpdaterHandle
	{
		public virtual unsafe void forceDispose()
		{
			brj* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28U);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
