/*
 * Bridges a managed directory-change delegate to native-style callbacks. The constructor roots the
 * adapter with a GCHandle and stores delegates bound to its call and destruct methods. destruct
 * drops the target delegate and frees the handle, after which the adapter can be collected.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper {
    internal unsafe partial class DirectoryStateEventAdapter {
        private TEventDelegate<string, IStateRecord<DirectoryState, ADirectoryData>> realDelegate;
        private GCHandle thisHandle;
        private DestructDelegate destructDelegate;
        private CallDelegate callDelegate;
        public unsafe delegate void CallDelegate(Garrimex.Util.RelPath* path, Garrimex.Util.DirectoryChangeArgs* args);
        public delegate void DestructDelegate();

        void destruct() {
            realDelegate = null;
            // GCHandle.Free throws InvalidOperationException on a handle that is already freed, so
            // destruct must run only once.
            thisHandle.Free();
        }

        public DirectoryStateEventAdapter(TEventDelegate<string,IStateRecord<DirectoryState,ADirectoryData>> realDel) {
            realDelegate = realDel;
            GCHandle res = GCHandle.Alloc(this);
            thisHandle = res;
            destructDelegate = destruct;
            callDelegate = call;
        }
    }
}
