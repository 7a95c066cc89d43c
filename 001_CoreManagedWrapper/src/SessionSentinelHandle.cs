/*
 * Owns a native session-sentinel object for managed callers. The constructor builds a new native
 * object from the given pointer and registers the wrapper with Converters for a tracking number.
 * Dispose and the finalizer both end in forceDispose, after optionally saving a stack trace.
 * GetNative throws when no native object exists.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class SessionSentinelHandle:
        IDisposable {

        /// <summary>
        /// Null when Module1.@new returned null; IsNull then reports true.
        /// </summary>
        protected unsafe NativeSessionSentinelRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters; stack traces saved at release are filed under it.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeSessionSentinelRef* createFrom) {
            // 28 bytes, the same size passed to delete below.
            NativeSessionSentinelRef* ptr = (NativeSessionSentinelRef*)Module1.@new(28u);
            bool constructed = false;
            NativeSessionSentinelRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lsb(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // constructed is false only if lsb threw, so the raw block is freed before the
                // exception propagates.
                if (!constructed) {
                    Module1.delete(ptr, 28u);
                }
            }
            nativeObject = created;
        }
        public SessionSentinelHandle(NativeSessionSentinelRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs and sees a null pointer and
            // objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration follows native construction, so a failed constructor registers nothing.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqm());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeSessionSentinelRef* GetNative() {
            NativeSessionSentinelRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqm() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqm() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqm() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Stops the finalizer from releasing a second time.
            GC.SuppressFinalize(this);
        }

        ~SessionSentinelHandle() {
            Dispose(false);
        }
    }
}
