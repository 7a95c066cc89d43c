using DotNetApiInterface;

// Members that the classes of RecentsWallSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstRecentsWall> GetReadLock()
		{
			throw new System.NotSupportedException("RecentsWallSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IRecentsWall> GetWriteLock()
		{
			throw new System.NotSupportedException("RecentsWallSharedOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
