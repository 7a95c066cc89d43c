/*
 * Lets native code reach a managed TEventDelegate over the recents wall state record through
 * delegates that take a raw aqu pointer. The constructor stores the target, allocates a GCHandle
 * to itself and creates the call and destruct delegates. Calling destruct clears the target and
 * frees the handle.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class StateRecordEventBridge
    {
        private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> realDelegate;
        private System.Runtime.InteropServices.GCHandle thisHandle;
        private StateRecordEventBridge.DestructDelegate destructDelegate;
        private StateRecordEventBridge.CallDelegate callDelegate;
        private void destruct()
        {
            realDelegate = null;
            // After Free the bridge can be collected. destruct must run at most once, because
            // freeing the same handle again throws InvalidOperationException.
            thisHandle.Free();
        }
        public StateRecordEventBridge(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> realDel)
        {
            realDelegate = realDel;
            {
                // The handle keeps this bridge reachable until destruct runs, even with no other
                // managed reference. Through the fields, it also keeps both delegates alive.
                System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(this);
                thisHandle = handle;
                destructDelegate = new StateRecordEventBridge.DestructDelegate(destruct);
                callDelegate = new StateRecordEventBridge.CallDelegate(call);
            }
        }
        public unsafe delegate void CallDelegate(Garrimex.Util.aqu* record);
        public delegate void DestructDelegate();
    }
}
