/*
 * Lets native code reach a managed TEventDelegate<AActivityGroup> through delegates that take a
 * raw AActivityGroup pointer. The constructor stores the target, allocates a GCHandle to itself
 * and creates the call and destruct delegates. Calling destruct clears the target and frees the
 * handle.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class ActivityGroupEventBridge
    {
        private DotNetApiInterface.TEventDelegate<DotNetApiInterface.AActivityGroup> realDelegate;
        private System.Runtime.InteropServices.GCHandle thisHandle;
        private ActivityGroupEventBridge.DestructDelegate destructDelegate;
        private ActivityGroupEventBridge.CallDelegate callDelegate;
        private void destruct()
        {
            realDelegate = null;
            // After Free the bridge can be collected. destruct must run at most once, because
            // freeing the same handle again throws InvalidOperationException.
            thisHandle.Free();
        }
        public ActivityGroupEventBridge(DotNetApiInterface.TEventDelegate<DotNetApiInterface.AActivityGroup> realDel)
        {
            realDelegate = realDel;
            {
                // The handle keeps this bridge reachable until destruct runs, even with no other
                // managed reference. Through the fields, it also keeps both delegates alive.
                System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(this);
                thisHandle = handle;
                destructDelegate = new ActivityGroupEventBridge.DestructDelegate(destruct);
                callDelegate = new ActivityGroupEventBridge.CallDelegate(call);
            }
        }
        public unsafe delegate void CallDelegate(Garrimex.API.AActivityGroup* group);
        public delegate void DestructDelegate();
    }
}
