/*
 * A write lock over a LargeUpdaterHandle. Releasing it decrements Converters' write-lock count and
 * then calls the base forceDispose.
 */
namespace CoreManagedWrapper
{
    unsafe partial class LargeUpdaterWriteLock : LargeUpdaterHandle, DotNetApiInterface.ILockedObject<DotNetApiInterface.IUpdater>
    {
        private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUpdater, DotNetApiInterface.IUpdater> owner;
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }
}
