using DotNetApiInterface;

// Members that the classes of ActivityWallHandleBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class ActivityWallHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.aqs* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
