/*
 * Bridges a managed session-state delegate to a native-style callback that receives a record
 * pointer. The constructor roots the adapter with a GCHandle and keeps delegates for its call and
 * destruct methods. destruct clears the target and frees the handle so the adapter can be
 * collected.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper {
    internal unsafe partial class SessionStateEventAdapter {
        private TEventDelegate<IStateRecord<SessionState, ASessionSentinelData>> realDelegate;
        private GCHandle thisHandle;
        private DestructDelegate destructDelegate;
        private CallDelegate callDelegate;
        public unsafe delegate void CallDelegate(Garrimex.Util.NativeStateRecordRef* record);
        public delegate void DestructDelegate();

        void destruct() {
            realDelegate = null;
            // A second Free on the same GCHandle throws InvalidOperationException, so destruct
            // must run once.
            thisHandle.Free();
        }

        public SessionStateEventAdapter(TEventDelegate<IStateRecord<SessionState,ASessionSentinelData>> realDel) {
            realDelegate = realDel;
            GCHandle res = GCHandle.Alloc(this);
            thisHandle = res;
            destructDelegate = destruct;
            callDelegate = call;
        }
    }
}
