using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of NativeVersionObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeVersionObject
	{
		public virtual unsafe void forceDispose()
		{
			NativeVersionData* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
