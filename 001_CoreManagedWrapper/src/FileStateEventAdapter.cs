/*
 * Bridges a managed file-change delegate to native-style callbacks. The constructor roots the
 * adapter with a GCHandle and keeps delegates for its call and destruct methods. destruct clears
 * the target delegate and frees the handle, which lets the adapter be collected.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper {
    internal unsafe partial class FileStateEventAdapter {
        private TEventDelegate<string, IStateRecord<FileState, AFileData>> realDelegate;
        private GCHandle thisHandle;
        private DestructDelegate destructDelegate;
        private CallDelegate callDelegate;
        public unsafe delegate void CallDelegate(Garrimex.Util.RelPath* path, Garrimex.Util.FileChangeArgs* args);
        public delegate void DestructDelegate();

        void destruct() {
            realDelegate = null;
            // Freeing an already freed GCHandle throws InvalidOperationException, so destruct must
            // be called once.
            thisHandle.Free();
        }

        public FileStateEventAdapter(TEventDelegate<string,IStateRecord<FileState,AFileData>> realDel) {
            realDelegate = realDel;
            GCHandle res = GCHandle.Alloc(this);
            thisHandle = res;
            destructDelegate = destruct;
            callDelegate = call;
        }
    }
}
