using DotNetApiInterface;
using global::System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of RecentsWallReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallReadLock : DotNetApiInterface.IConstRecentsWall
	{
		public unsafe RecentsWallReadLock(Garrimex.Util.aqy* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstRecentsWall> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstRecentsWall GetObject()
		{
			return this;
		}
	}
}
