using DotNetApiInterface;
using global::System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of RecentsWallWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallWriteLock : DotNetApiInterface.IRecentsWall
	{
		public unsafe RecentsWallWriteLock(Garrimex.Util.aqx* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRecentsWall, DotNetApiInterface.IRecentsWall> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IRecentsWall GetObject()
		{
			return this;
		}
	}
}
