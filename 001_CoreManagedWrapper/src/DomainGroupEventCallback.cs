/*
 * Pairs a managed event delegate for group state records with a GCHandle to itself, so the object
 * stays alive until destruct frees that handle. The call and destruct methods are bound into
 * delegate fields whose signatures take native pointers, and those delegates live as long as this
 * object does.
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
    internal partial class DomainGroupEventCallback
    {
        private TEventDelegate<IRuntimeId, IStateRecord<DomainGroupState, ADomainGroupData>> realDelegate;
        private GCHandle thisHandle;
        private DestructDelegate destructDelegate;
        private CallDelegate callDelegate;
        private void destruct()
        {
            realDelegate = null;
            // Must run at most once: after the handle is freed, a second Free throws
            // InvalidOperationException.
            thisHandle.Free();
        }

        public unsafe DomainGroupEventCallback(TEventDelegate<IRuntimeId, IStateRecord<DomainGroupState, ADomainGroupData>> realDel)
        {
            realDelegate = realDel;
            thisHandle = GCHandle.Alloc(this);
            destructDelegate = destruct;
            callDelegate = call;
        }
        public unsafe delegate void CallDelegate(RunTimeID* runtimeId, NativeGroupStateRecord* record);
        public delegate void DestructDelegate();
    }
}
