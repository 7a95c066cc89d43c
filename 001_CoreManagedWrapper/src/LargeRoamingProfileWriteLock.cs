/*
 * A write lock over a LargeRoamingProfileHandle. forceDispose lowers Converters' write-lock count
 * first and then calls the base forceDispose.
 */
namespace CoreManagedWrapper
{
    unsafe partial class LargeRoamingProfileWriteLock : LargeRoamingProfileHandle, DotNetApiInterface.ILockedObject<DotNetApiInterface.IRoamingProfile>
    {
        private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRoamingProfile, DotNetApiInterface.IRoamingProfile> owner;
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }
}
