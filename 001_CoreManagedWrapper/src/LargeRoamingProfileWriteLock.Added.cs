
// Members that the classes of LargeRoamingProfileWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeRoamingProfileWriteLock
	{
		public unsafe LargeRoamingProfileWriteLock(brn* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRoamingProfile, DotNetApiInterface.IRoamingProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}
