/*
 * Holds a native handle object built from a given pointer. It differs from the other handle
 * wrappers in that IsNull also reports true when Module1.lrx says so for the pointer with argument
 * 0. GetNative relies on IsNull, so it throws in either case. Dispose and the finalizer both reach
 * forceDispose after an optional stack-trace save.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class NativeHandleBase3:
        IDisposable {

        protected unsafe NativeHandleRef* nativeObject;
        protected long objNum;

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            bool isNull;
            NativeHandleRef* ptr = nativeObject;
            // Example: a non-null pointer for which lrx returns true still gives true here, so
            // GetNative throws NullReferenceException even though nativeObject is set.
            if (ptr != null && !Module1.lrx((awd*)ptr, 0)) {
                isNull = false;
            } else {
                isNull = true;
            }
            return isNull;
        }

        public NativeHandleRef* GetNative() {
            if (this.IsNull()) {
                throw new NullReferenceException();
            }
            return nativeObject;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqj() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqj() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqj() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                ReleaseOnDispose();
            } else {
                ReleaseOnFinalize();
            }
        }

        public void Dispose() {
            Dispose(true);
            // Keeps the finalizer from releasing again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        ~NativeHandleBase3() {
            Dispose(false);
        }

        protected void AllocateNative(NativeHandleRef* createFrom) {
            // 8 bytes, matching the size given to delete below.
            NativeHandleRef* ptr = (NativeHandleRef*)Module1.@new(8u);
            bool constructed = false;
            NativeHandleRef* created;
            try {
                if (ptr != null) {
                    created = Module1.mxn(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // Only when mxn threw; the raw block is freed so it does not leak.
                if (!constructed) {
                    Module1.delete(ptr, 8u);
                }
            }
            nativeObject = created;
        }
        public NativeHandleBase3(NativeHandleRef* createFrom) {
            // If allocation throws, the finalizer still runs and sees a null pointer and objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqj());
        }
    }
}
