/*
 * Keeps a TEventDelegate over live-link state records alive alongside a CallDelegate, which takes
 * a RunTimeID* and a NativeLiveLinkRecord*, and a parameterless DestructDelegate. A normal
 * GCHandle taken in the constructor roots the relay until destruct frees it.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class LiveLinkEventRelay
    {
        TEventDelegate<IRuntimeId, IStateRecord<LinkState, ALiveLinkData>> realDelegate;
        GCHandle thisHandle;
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;
        void destruct() {
            realDelegate = null;
            // Once freed, the handle no longer keeps the relay alive. Calling destruct again
            // throws InvalidOperationException from Free.
            thisHandle.Free();
        }
        unsafe public LiveLinkEventRelay(TEventDelegate<IRuntimeId, IStateRecord<LinkState, ALiveLinkData>> realDel) {
            realDelegate = realDel;
            GCHandle tmpThisHandle = GCHandle.Alloc(this);
            thisHandle = tmpThisHandle;
            destructDelegate = new DestructDelegate(destruct);
            callDelegate = new CallDelegate(call);
        }
        public unsafe delegate void CallDelegate(RunTimeID* runtimeId, NativeLiveLinkRecord* eventData);
        public delegate void DestructDelegate();
    }
}
