using DotNetApiInterface;

// Members that the classes of RecentsWallReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallReadLock
	{
		public unsafe RecentsWallReadLock(Garrimex.Util.aqy* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstRecentsWall> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
