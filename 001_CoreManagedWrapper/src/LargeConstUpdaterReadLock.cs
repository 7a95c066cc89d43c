/*
 * A read lock over a LargeConstUpdaterHandle. Its forceDispose decrements Converters' read-lock
 * count before the base release runs.
 */
namespace CoreManagedWrapper
{
    unsafe partial class LargeConstUpdaterReadLock : LargeConstUpdaterHandle, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstUpdater>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstUpdater> owner;
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
