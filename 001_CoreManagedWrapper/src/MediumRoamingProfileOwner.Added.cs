
// Members that the classes of MediumRoamingProfileOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class MediumRoamingProfileOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstRoamingProfile> GetReadLock()
		{
			Garrimex.Util.bro nativeLock;
			return new LargeConstProfileReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IRoamingProfile> GetWriteLock()
		{
			Garrimex.Util.brn nativeLock;
			return new LargeRoamingProfileWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
