using DotNetApiInterface;

// Members that the classes of RecentsWallWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallWriteLock
	{
		public unsafe RecentsWallWriteLock(Garrimex.Util.aqx* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRecentsWall, DotNetApiInterface.IRecentsWall> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}
