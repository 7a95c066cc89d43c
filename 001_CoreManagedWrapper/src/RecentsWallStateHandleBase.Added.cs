using DotNetApiInterface;

// Members that the classes of RecentsWallStateHandleBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallStateHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.aqt* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
