/*
 * Owns a native file-state object for managed callers. The constructor builds a new native object
 * from the given pointer and registers the wrapper with Converters for a tracking number. Both
 * Dispose and the finalizer end in forceDispose, after an optional stack-trace save. GetNative
 * throws if no object was created.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class FileStateHandle:
        IDisposable {

        /// <summary>
        /// Null when Module1.@new returned null, in which case GetNative throws.
        /// </summary>
        protected unsafe NativeFileStateRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters, used to file stack traces at release.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeFileStateRef* createFrom) {
            // 28 bytes, matching the size passed to delete below.
            NativeFileStateRef* ptr = (NativeFileStateRef*)Module1.@new(28u);
            bool constructed = false;
            NativeFileStateRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lww(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // constructed stays false only if lww threw, so the raw block is freed before the
                // exception leaves.
                if (!constructed) {
                    Module1.delete(ptr, 28u);
                }
            }
            nativeObject = created;
        }
        public FileStateHandle(NativeFileStateRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs and sees a null pointer and
            // objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registered only after native construction succeeds.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqq());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeFileStateRef* GetNative() {
            NativeFileStateRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqq() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqq() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqq() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Prevents a second release from the finalizer after Dispose.
            GC.SuppressFinalize(this);
        }

        ~FileStateHandle() {
            Dispose(false);
        }
    }
}
