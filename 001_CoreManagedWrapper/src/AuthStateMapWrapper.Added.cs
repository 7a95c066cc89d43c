
// Members that the classes of AuthStateMapWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class AuthStateMapWrapper
	{
		public virtual unsafe void forceDispose()
		{
			NativeAuthStateMapOwner* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
