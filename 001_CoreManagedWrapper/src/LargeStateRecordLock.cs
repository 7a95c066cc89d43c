/*
 * A lock over a LargeStateRecordHandle that exposes it as an IStateRecord. Its forceDispose lowers
 * Converters' read-lock count, not the write count, and then runs the base forceDispose.
 */
namespace CoreManagedWrapper
{
    unsafe partial class LargeStateRecordLock : LargeStateRecordHandle, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData>>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData>> owner;
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
