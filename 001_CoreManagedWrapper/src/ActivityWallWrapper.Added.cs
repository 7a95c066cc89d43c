
// Members that the classes of ActivityWallWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class ActivityWallWrapper
	{
		public virtual unsafe void forceDispose()
		{
			NativeActivityWall* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
