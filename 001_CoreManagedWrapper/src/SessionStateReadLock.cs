/*
 * Read lock on a session state record whose forced release decrements Converters' read-lock count
 * before the lock handle releases its native object.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    internal unsafe partial class SessionStateReadLock:
        SessionStateLockHandle,ILockedObject<IStateRecord<SessionState,ASessionSentinelData>> {
        private IConstSharedOwner<IStateRecord<SessionState,ASessionSentinelData>> owner;
        public override void forceDispose() {
            // The count is lowered first, so it is already decremented if the base release then
            // throws.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }

    }
}
