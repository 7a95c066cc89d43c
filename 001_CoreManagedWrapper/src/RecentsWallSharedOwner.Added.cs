using DotNetApiInterface;

// Members that the classes of RecentsWallSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	unsafe partial class RecentsWallSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstRecentsWall> GetReadLock()
		{
			Garrimex.Util.aqy nativeLock;
			return new RecentsWallReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IRecentsWall> GetWriteLock()
		{
			Garrimex.Util.aqx nativeLock;
			return new RecentsWallWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
