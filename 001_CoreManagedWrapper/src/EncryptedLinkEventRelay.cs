/*
 * Keeps a TEventDelegate over encrypted-link state records reachable, together with a CallDelegate
 * taking a RunTimeID* and a NativeEncryptedLinkEvent*, and a parameterless DestructDelegate. The
 * constructor roots the relay with a normal GCHandle, so it stays alive without other managed
 * references until destruct frees the handle.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class EncryptedLinkEventRelay
    {
        TEventDelegate<IRuntimeId, IStateRecord<LinkState, AEncryptedLinkData>> realDelegate;
        GCHandle thisHandle;
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;
        void destruct() {
            realDelegate = null;
            // This must run at most once, because freeing an already freed GCHandle throws
            // InvalidOperationException.
            thisHandle.Free();
        }
        unsafe public EncryptedLinkEventRelay(TEventDelegate<IRuntimeId, IStateRecord<LinkState, AEncryptedLinkData>> realDel) {
            realDelegate = realDel;
            GCHandle tmpThisHandle = GCHandle.Alloc(this);
            thisHandle = tmpThisHandle;
            destructDelegate = new DestructDelegate(destruct);
            callDelegate = new CallDelegate(call);
        }
        public unsafe delegate void CallDelegate(RunTimeID* runtimeId, NativeEncryptedLinkEvent* eventData);
        public delegate void DestructDelegate();
    }
}
