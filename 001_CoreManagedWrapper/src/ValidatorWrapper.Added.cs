
// Members that the classes of ValidatorWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class ValidatorWrapper
	{
		public virtual unsafe void forceDispose()
		{
			NativeValidator* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
