using DotNetApiInterface;

// Members that the classes of ActivityWallSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	unsafe partial class ActivityWallSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstActivityWall> GetReadLock()
		{
			Garrimex.Util.aqw nativeLock;
			return new ActivityWallReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IActivityWall> GetWriteLock()
		{
			Garrimex.Util.aqv nativeLock;
			return new ActivityWallWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
