/*
 * Owns a native sentinel-write object for managed callers. The constructor builds a fresh native
 * object from the given pointer and registers the wrapper with Converters for a tracking number.
 * Dispose and the finalizer both reach forceDispose after an optional stack-trace save. GetNative
 * throws when allocation produced nothing.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class SessionSentinelWriteHandle:
        IDisposable {

        /// <summary>
        /// Null when Module1.@new returned null, and GetNative then throws.
        /// </summary>
        protected unsafe NativeSentinelWriteRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters; release-time stack traces are filed under it.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeSentinelWriteRef* createFrom) {
            // 40 bytes, matched by the size handed to delete below.
            NativeSentinelWriteRef* ptr = (NativeSentinelWriteRef*)Module1.@new(40u);
            bool constructed = false;
            NativeSentinelWriteRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lrs(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // Only reached when lrs threw, so the raw block is freed instead of leaking.
                if (!constructed) {
                    Module1.delete(ptr, 40u);
                }
            }
            nativeObject = created;
        }
        public SessionSentinelWriteHandle(NativeSentinelWriteRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs and finds a null pointer and
            // objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registered only after the native object has been constructed.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqo());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeSentinelWriteRef* GetNative() {
            NativeSentinelWriteRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqo() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqo() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqo() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Prevents the finalizer from releasing the object again after Dispose.
            GC.SuppressFinalize(this);
        }

        ~SessionSentinelWriteHandle() {
            Dispose(false);
        }
    }

}
