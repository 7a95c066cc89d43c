/*
 * Pairs a managed event delegate for member state records with a GCHandle to itself, which keeps
 * the object alive until destruct frees the handle. The call and destruct methods are bound into
 * delegate fields whose signatures take native pointers, so the delegates last exactly as long as
 * the object.
 */
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

namespace CoreManagedWrapper
{
    internal partial class DomainMemberEventCallback
    {
        private TEventDelegate<IRuntimeId, IStateRecord<DomainMemberState, ADomainMemberHandlerData>> realDelegate;
        private GCHandle thisHandle;
        private DestructDelegate destructDelegate;
        private CallDelegate callDelegate;
        private void destruct()
        {
            realDelegate = null;
            // Must run at most once: freeing an already released handle throws
            // InvalidOperationException.
            thisHandle.Free();
        }

        public unsafe DomainMemberEventCallback(TEventDelegate<IRuntimeId, IStateRecord<DomainMemberState, ADomainMemberHandlerData>> realDel)
        {
            realDelegate = realDel;
            thisHandle = GCHandle.Alloc(this);
            destructDelegate = destruct;
            callDelegate = call;
        }
        public unsafe delegate void CallDelegate(RunTimeID* runtimeId, NativeMemberStateRecord* record);
        public delegate void DestructDelegate();
    }
}
