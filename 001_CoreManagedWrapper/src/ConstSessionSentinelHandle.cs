/*
 * Owns a native sentinel-read object for managed callers. The constructor builds a fresh native
 * object from the given pointer and registers the wrapper with Converters to get a tracking
 * number. Dispose and the finalizer both end in forceDispose, after optionally saving a stack
 * trace. Callers check IsNull or call GetNative, which throws when allocation gave no object.
 */
using System;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;

namespace CoreManagedWrapper {
    public unsafe partial class ConstSessionSentinelHandle:
        IDisposable {

        /// <summary>
        /// Stays null when Module1.@new returned null, and GetNative then throws.
        /// </summary>
        protected unsafe NativeSentinelReadRef* nativeObject;
        /// <summary>
        /// Tracking number from Converters.IncrementUnmanagedCount; a saved stack trace is filed
        /// under it at release.
        /// </summary>
        protected long objNum;

        protected void AllocateNative(NativeSentinelReadRef* createFrom) {
            // The same 40-byte size is handed back to delete below.
            NativeSentinelReadRef* ptr = (NativeSentinelReadRef*)Module1.@new(40u);
            bool constructed = false;
            NativeSentinelReadRef* created;
            try {
                if (ptr != null) {
                    created = Module1.lrq(ptr, createFrom);
                    constructed = true;

                } else {
                    created = null;
                    constructed = true;
                }
            } finally {
                // constructed is still false only when lrq threw, so the raw block is freed before
                // the exception propagates.
                if (!constructed) {
                    Module1.delete(ptr, 40u);
                }
            }
            nativeObject = created;
        }
        public ConstSessionSentinelHandle(NativeSentinelReadRef* createFrom) {
            // If AllocateNative throws, the finalizer still runs for the half-built object and
            // sees a null pointer and objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration happens only after native construction succeeded, so a throwing
            // constructor registers nothing.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nqn());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsNull() {
            return nativeObject == null;
        }

        public NativeSentinelReadRef* GetNative() {
            NativeSentinelReadRef* ptr = nativeObject;
            if (ptr == null) {
                throw new NullReferenceException();
            }
            return ptr;
        }

        void ReleaseOnFinalize() {
            // A trace is saved only when Converters.nqn() is true and saveStackTrace includes
            // Destructor.
            if(Converters.nqn() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        void ReleaseOnDispose() {
            if (Converters.nqn() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructor)) {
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
            // Keeps the finalizer from releasing the native object a second time after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        ~ConstSessionSentinelHandle() {
            Dispose(false);
        }
    }

}
