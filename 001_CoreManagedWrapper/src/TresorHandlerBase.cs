/*
 * Keeps a native Garrimex.Util.ato object behind a managed IDisposable and registers it with
 * Converters. The constructor has InitializeNative allocate 8 bytes, pass them with createFrom to
 * Module1.mxj and store the result, then takes objNum from IncrementUnmanagedCount. The object
 * counts as null when the pointer is unset or when Module1.lqc reports so.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    public unsafe partial class TresorHandlerBase : IDisposable
    {
        protected Garrimex.Util.ato* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            // || short-circuits, so lqc gets the pointer (cast to auj*) and 0 only when
            // nativeObject is set. A true result from lqc also counts as null.
            return this.nativeObject == null || Module1.lqc((Garrimex.Util.auj*)this.nativeObject, 0);
        }
        public unsafe Garrimex.Util.ato* GetNativePointer()
        {
            // Because this goes through IsNativeNull, a set pointer that lqc flags also throws.
            if (this.IsNativeNull())
            {
                throw new NullReferenceException();
            }
            return this.nativeObject;
        }
        private void DisposeManaged()
        {
            if (Converters.nqc() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Reference))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            forceDispose();
        }
        private void DisposeUnmanaged()
        {
            if (Converters.nqc() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Reference))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true, as passed by Dispose(), goes to DisposeUnmanaged and false goes to
            // DisposeManaged. Both do the same logging and the same forceDispose call.
            if (disposing)
            {
                DisposeUnmanaged();
                return;
            }
            DisposeManaged();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected unsafe void InitializeNative(Garrimex.Util.ato* createFrom)
        {
            Garrimex.Util.ato* allocated = (Garrimex.Util.ato*)Module1.@new(8u);
            // constructed turns true only after Module1.mxj returns. If that call throws, the
            // finally block hands the 8-byte block back to Module1.delete with the same size. A
            // null allocation skips the call and leaves nativeObject null.
            bool constructed = false;
            Garrimex.Util.ato* created;
            try
            {
                if (allocated != null)
                {
                    created = Module1.mxj(allocated, createFrom);
                    constructed = true;
                }
                else
                {
                    created = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)allocated, 8u);
                }
            }
            this.nativeObject = created;
        }
        public unsafe TresorHandlerBase(Garrimex.Util.ato* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            InitializeNative(createFrom);
            // This runs after InitializeNative, so objNum stays 0 if that throws. nqc() also
            // decides whether a stack trace is saved on dispose.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nqc());
        }
    }
}
