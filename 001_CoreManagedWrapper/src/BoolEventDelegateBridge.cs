/*
 * Wraps a managed TEventDelegate<bool> so it can be reached through a CallDelegate that takes a
 * bool. A GCHandle on this object keeps the bridge and both stored delegates reachable until
 * destruct clears the wrapped delegate and frees the handle.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper
{
    partial class BoolEventDelegateBridge
    {
        private TEventDelegate<bool> realDelegate;
        GCHandle thisHandle;
        public delegate void DestructDelegate();
        DestructDelegate destructDelegate;

        /// <summary>
        /// U1 marshals the bool as one byte, so a caller passes 0 for false and any nonzero value
        /// for true.
        /// </summary>
        public delegate void CallDelegate([MarshalAs(UnmanagedType.U1)] bool value);
        CallDelegate callDelegate;
        void destruct()
        {
            realDelegate = null;
            thisHandle.Free();
        }
        public BoolEventDelegateBridge(TEventDelegate<bool> realDel)
        {
            realDelegate = realDel;
            GCHandle h = GCHandle.Alloc(this);

            this.thisHandle = h;
            destructDelegate = destruct;
            callDelegate = new CallDelegate(call);
        }
    }
}
