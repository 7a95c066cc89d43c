/*
 * Write lock on a session sentinel; forced release decrements Converters' write-lock count and
 * then runs the base handle release.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    internal unsafe partial class SessionSentinelWriteLock:
        SessionSentinelWriteHandle,ILockedObject<ISessionSentinel> {
        private ISharedOwner<IConstSessionSentinel,ISessionSentinel> owner;
        public override void forceDispose() {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }

    }
}
