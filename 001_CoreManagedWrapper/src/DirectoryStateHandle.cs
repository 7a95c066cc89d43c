/*
 * Owns a native directory-state object for managed callers. The constructor builds a fresh native
 * object from the given pointer and registers the wrapper with Converters for a tracking number.
 * Dispose and the finalizer both end in forceDispose, after an optional stack-trace save.
 * GetNative throws when allocation yielded no object.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class DirectoryStateHandle:
        IDisposable {

        /// <summary>
        /// Null when Module1.@new returned null; IsNull then reports true.
        /// </summary>
        protected unsafe NativeDirectoryStateRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters; saved stack traces are filed under it at release.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeDirectoryStateRef* createFrom) {
            // The same 28-byte size is passed to delete below.
            NativeDirectoryStateRef* ptr = (NativeDirectoryStateRef*)Module1.@new(28u);
            bool constructed = false;
            NativeDirectoryStateRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lwv(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // Reached with constructed false only when lwv threw, so the raw block is freed
                // instead of leaking.
                if (!constructed) {
                    Module1.delete(ptr, 28u);
                }
            }
            nativeObject = created;
        }
        public DirectoryStateHandle(NativeDirectoryStateRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs and finds a null pointer and
            // objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration comes after native construction, so a failed constructor registers
            // nothing.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqp());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeDirectoryStateRef* GetNative() {
            NativeDirectoryStateRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqp() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqp() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqp() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Stops the finalizer from releasing the native object again after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        ~DirectoryStateHandle() {
            Dispose(false);
        }
    }
}
