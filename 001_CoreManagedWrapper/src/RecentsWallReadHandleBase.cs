/*
 * Keeps a native Garrimex.Util.aqy object behind a managed IDisposable and registers it with
 * Converters. The constructor clears both fields and has InitializeNative allocate 40 bytes, pass
 * them with createFrom to Module1.lno and store the result. Only then does it take objNum from
 * Converters.IncrementUnmanagedCount. Disposal by either route saves a stack trace when enabled
 * and ends in forceDispose.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    public unsafe partial class RecentsWallReadHandleBase : IDisposable
    {
        protected Garrimex.Util.aqy* nativeObject;
        protected long objNum;
        protected unsafe void InitializeNative(Garrimex.Util.aqy* createFrom)
        {
            // constructed turns true only after Module1.lno returns. If that call throws, the
            // finally block hands the 40-byte block back to Module1.delete with the same size. A
            // null allocation skips the call and leaves nativeObject null.
            Garrimex.Util.aqy* allocated = (Garrimex.Util.aqy*)Module1.@new(40u);
            bool constructed = false;
            Garrimex.Util.aqy* created;
            try
            {
                if (allocated != null)
                {
                    created = Module1.lno(allocated, createFrom);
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
                    Module1.delete((void*)allocated, 40u);
                }
            }
            this.nativeObject = created;
        }
        public unsafe RecentsWallReadHandleBase(Garrimex.Util.aqy* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            InitializeNative(createFrom);
            // This runs after InitializeNative, so objNum stays 0 if that throws. The same
            // Converters.npw() value also decides whether a stack trace is saved on dispose.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.npw());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }
        public unsafe Garrimex.Util.aqy* GetNativePointer()
        {
            Garrimex.Util.aqy* current = this.nativeObject;
            // It throws rather than return null, so callers can test IsNativeNull first.
            if (current == null)
            {
                throw new NullReferenceException();
            }
            return current;
        }
        private void DisposeManaged()
        {
            if (Converters.npw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Reference))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            forceDispose();
        }
        private void DisposeUnmanaged()
        {
            if (Converters.npw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Reference))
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
    }
}
