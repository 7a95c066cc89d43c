
// Members that the classes of MediumRoamingProfileOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MediumRoamingProfileOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstRoamingProfile> GetReadLock()
		{
			throw new System.NotSupportedException("MediumRoamingProfileOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IRoamingProfile> GetWriteLock()
		{
			throw new System.NotSupportedException("MediumRoamingProfileOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
