/*
 * Owns a native session-state object for managed callers. The constructor builds a new native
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
    public unsafe partial class SessionStateHandle:
        IDisposable {

        /// <summary>
        /// Null when Module1.@new returned null; IsNull then reports true.
        /// </summary>
        protected unsafe NativeSessionStateRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters; saved stack traces are filed under it.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeSessionStateRef* createFrom) {
            // 28 bytes, the same size passed to delete below.
            NativeSessionStateRef* ptr = (NativeSessionStateRef*)Module1.@new(28u);
            bool constructed = false;
            NativeSessionStateRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lsa(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // constructed is still false only when lsa threw, so the raw block is freed.
                if (!constructed) {
                    Module1.delete(ptr, 28u);
                }
            }
            nativeObject = created;
        }
        public SessionStateHandle(NativeSessionStateRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs and sees a null pointer and
            // objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration comes after native construction succeeds.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqk());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeSessionStateRef* GetNative() {
            NativeSessionStateRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqk() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqk() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqk() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Keeps the finalizer from releasing the native object a second time.
            GC.SuppressFinalize(this);
        }

        ~SessionStateHandle() {
            Dispose(false);
        }
    }
}
