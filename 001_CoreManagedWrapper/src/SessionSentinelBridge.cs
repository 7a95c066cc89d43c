/*
 * Transaction bridge between the const and mutable session sentinel interfaces, holding its handle
 * through NativeHandleBase3.
 */
using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    internal unsafe partial class SessionSentinelBridge:
        NativeHandleBase3, ITransactionBridge<IConstSessionSentinel,ISessionSentinel> {
        public SessionSentinelBridge(NativeHandleRef* p)
            :
            base(p) {
        }
    }

}
