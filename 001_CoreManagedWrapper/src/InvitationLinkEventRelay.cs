/*
 * Holds a TEventDelegate over invitation-link state records, plus a CallDelegate taking a
 * RunTimeID* and a NativeInvitationLinkEvent*, and a parameterless DestructDelegate. Both
 * delegates sit in fields, so they stay reachable as long as the relay does. The GCHandle taken in
 * the constructor keeps the relay itself alive until destruct.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class InvitationLinkEventRelay
    {
        TEventDelegate<IRuntimeId, IStateRecord<LinkState, AInvitationLinkData>> realDelegate;
        GCHandle thisHandle;
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;
        void destruct() {
            realDelegate = null;
            // A second destruct would free a handle that is already freed, which throws
            // InvalidOperationException.
            thisHandle.Free();
        }
        unsafe public InvitationLinkEventRelay(TEventDelegate<IRuntimeId, IStateRecord<LinkState, AInvitationLinkData>> realDel) {
            realDelegate = realDel;
            GCHandle tmpThisHandle = GCHandle.Alloc(this);
            thisHandle = tmpThisHandle;
            destructDelegate = new DestructDelegate(destruct);
            callDelegate = new CallDelegate(call);
        }
        public unsafe delegate void CallDelegate(RunTimeID* runtimeId, NativeInvitationLinkEvent* eventData);
        public delegate void DestructDelegate();
    }
}
