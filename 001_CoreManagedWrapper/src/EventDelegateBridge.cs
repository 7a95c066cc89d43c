/*
 * Wraps a managed TEventDelegate over state records so it can be reached through a CallDelegate
 * that receives a raw brm pointer. A GCHandle on this object roots the bridge and its two stored
 * delegates until destruct runs.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper
{
    unsafe partial class EventDelegateBridge
    {
        private TEventDelegate<IStateRecord<UpdaterState, AUpdaterData>> realDelegate;
        GCHandle thisHandle;
        public delegate void DestructDelegate();
        DestructDelegate destructDelegate;
        public delegate void CallDelegate(brm* record);
        CallDelegate callDelegate;
        void destruct()
        {
            realDelegate = null;
            // After Free, nothing here roots the bridge any longer, so callDelegate and
            // destructDelegate can be collected with it.
            thisHandle.Free();
        }
        public EventDelegateBridge(TEventDelegate<IStateRecord<UpdaterState, AUpdaterData>> realDel)
        {
            realDelegate = realDel;
            GCHandle h = GCHandle.Alloc(this);

            this.thisHandle = h;
            destructDelegate = destruct;
            callDelegate = new CallDelegate(call);
        }
    }
}
