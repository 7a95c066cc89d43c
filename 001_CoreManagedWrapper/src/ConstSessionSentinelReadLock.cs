/*
 * Read lock on a session sentinel. On forced release it decrements Converters' read-lock count
 * before the base handle's release runs.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    internal unsafe partial class ConstSessionSentinelReadLock:
        ConstSessionSentinelHandle,ILockedObject<IConstSessionSentinel> {
        private IConstSharedOwner<IConstSessionSentinel> owner;
        public override void forceDispose() {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }

    }
}
