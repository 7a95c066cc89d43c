using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of MediumUpdaterOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MediumUpdaterOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstUpdater> GetReadLock()
		{
			throw new System.NotSupportedException("MediumUpdaterOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IUpdater> GetWriteLock()
		{
			throw new System.NotSupportedException("MediumUpdaterOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
