/*
 * Shared owner of a session sentinel over the const and mutable sentinel interfaces; construction
 * is left to SessionSentinelHandle.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    public unsafe partial class SessionSentinelOwner:
        SessionSentinelHandle,
        ISharedOwner<IConstSessionSentinel,ISessionSentinel> {
        public SessionSentinelOwner(NativeSessionSentinelRef* p)
            :
            base(p) {
        }
    }

}
