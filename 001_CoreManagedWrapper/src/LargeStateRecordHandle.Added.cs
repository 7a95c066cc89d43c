using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeStateRecordHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeStateRecordHandle
	{
		public virtual unsafe void forceDispose()
		{
			brl* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40U);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
