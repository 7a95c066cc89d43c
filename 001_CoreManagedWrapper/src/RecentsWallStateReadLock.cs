/*
 * Read-locked view of an IStateRecord<RecentsWallState, ARecentsWallData>, built on
 * RecentsWallStateHandleBase. Its forceDispose lowers the Converters read-lock count before the
 * base forceDispose runs, so the count drops even if the base step throws.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class RecentsWallStateReadLock : RecentsWallStateHandleBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> owner;
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
