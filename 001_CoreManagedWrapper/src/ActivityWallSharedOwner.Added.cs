using DotNetApiInterface;

// Members that the classes of ActivityWallSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class ActivityWallSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstActivityWall> GetReadLock()
		{
			throw new System.NotSupportedException("ActivityWallSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IActivityWall> GetWriteLock()
		{
			throw new System.NotSupportedException("ActivityWallSharedOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
