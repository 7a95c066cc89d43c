/*
 * Holds a TEventDelegate over membership state records, a CallDelegate taking a RunTimeID* and a
 * NativeMembershipEvent*, and a parameterless DestructDelegate, all in fields. The constructor
 * roots the relay with a normal GCHandle, so the relay and these fields stay alive until destruct
 * releases it.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class MembershipEventRelay
    {
        TEventDelegate<IRuntimeId, IStateRecord<TresorMembershipState, AMemberData>> realDelegate;
        GCHandle thisHandle;
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;
        void destruct() {
            realDelegate = null;
            // This must run at most once. Freeing an already freed GCHandle throws
            // InvalidOperationException.
            thisHandle.Free();
        }
        unsafe public MembershipEventRelay(TEventDelegate<IRuntimeId, IStateRecord<TresorMembershipState, AMemberData>> realDel) {
            realDelegate = realDel;
            GCHandle tmpThisHandle = GCHandle.Alloc(this);
            thisHandle = tmpThisHandle;
            destructDelegate = new DestructDelegate(destruct);
            callDelegate = new CallDelegate(call);
        }
        public unsafe delegate void CallDelegate(RunTimeID* runtimeId, NativeMembershipEvent* eventData);
        public delegate void DestructDelegate();
    }
}
