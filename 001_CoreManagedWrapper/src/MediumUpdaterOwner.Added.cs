using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of MediumUpdaterOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class MediumUpdaterOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstUpdater> GetReadLock()
		{
			brq nativeLock;
			return new LargeConstUpdaterReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IUpdater> GetWriteLock()
		{
			brp nativeLock;
			return new LargeUpdaterWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
