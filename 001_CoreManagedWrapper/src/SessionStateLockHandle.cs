/*
 * Owns a native session-state lock object for managed callers. The constructor builds a fresh
 * native object from the given pointer and registers the wrapper with Converters for a tracking
 * number. Dispose and the finalizer both end in forceDispose, after optionally saving a stack
 * trace. Subclasses such as the read lock override forceDispose to adjust lock counts first.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class SessionStateLockHandle:
        IDisposable {

        /// <summary>
        /// Null when Module1.@new returned null, and GetNative then throws.
        /// </summary>
        protected unsafe NativeSessionStateLockRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters; release-time stack traces are filed under it.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeSessionStateLockRef* createFrom) {
            // 40 bytes, matching the size handed to delete below.
            NativeSessionStateLockRef* ptr = (NativeSessionStateLockRef*)Module1.@new(40u);
            bool constructed = false;
            NativeSessionStateLockRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lrr(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // Reached only when lrr threw, so the raw block is freed before the exception
                // propagates.
                if (!constructed) {
                    Module1.delete(ptr, 40u);
                }
            }
            nativeObject = created;
        }
        public SessionStateLockHandle(NativeSessionStateLockRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs and sees a null pointer and
            // objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nql());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeSessionStateLockRef* GetNative() {
            NativeSessionStateLockRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nql() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nql() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nql() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Stops a second release from the finalizer after Dispose.
            GC.SuppressFinalize(this);
        }

        ~SessionStateLockHandle() {
            Dispose(false);
        }
    }

}
