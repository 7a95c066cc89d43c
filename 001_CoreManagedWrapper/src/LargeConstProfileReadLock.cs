/*
 * A read lock over a LargeConstProfileHandle. Releasing it first lowers Converters' read-lock
 * count and then runs the base forceDispose.
 */
namespace CoreManagedWrapper
{
    unsafe partial class LargeConstProfileReadLock : LargeConstProfileHandle, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstRoamingProfile>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstRoamingProfile> owner;
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
