/*
 * Keeps a native Garrimex.Util.aqw object behind a managed IDisposable and registers it with
 * Converters. The constructor clears both fields and has InitializeNative allocate 40 bytes, pass
 * them with createFrom to Module1.lnn and store the result. Only then does it take objNum from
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
    public unsafe partial class ActivityWallReadHandleBase : IDisposable
    {
        protected Garrimex.Util.aqw* nativeObject;
        protected long objNum;
        protected unsafe void InitializeNative(Garrimex.Util.aqw* createFrom)
        {
            // constructed turns true only after Module1.lnn returns. If that call throws, the
            // finally block hands the 40-byte block back to Module1.delete with the same size. A
            // null allocation skips the call and leaves nativeObject null.
            Garrimex.Util.aqw* allocated = (Garrimex.Util.aqw*)Module1.@new(40u);
            bool constructed = false;
            Garrimex.Util.aqw* created;
            try
            {
                if (allocated != null)
                {
                    created = Module1.lnn(allocated, createFrom);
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
        public unsafe ActivityWallReadHandleBase(Garrimex.Util.aqw* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            InitializeNative(createFrom);
            // This runs after InitializeNative, so objNum stays 0 if that throws. The same
            // Converters.npy() value also decides whether a stack trace is saved on dispose.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.npy());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }
        public unsafe Garrimex.Util.aqw* GetNativePointer()
        {
            Garrimex.Util.aqw* current = this.nativeObject;
            // It throws rather than return null, so callers can test IsNativeNull first.
            if (current == null)
            {
                throw new NullReferenceException();
            }
            return current;
        }
        private void DisposeManaged()
        {
            if (Converters.npy() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Reference))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            forceDispose();
        }
        private void DisposeUnmanaged()
        {
            if (Converters.npy() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Reference))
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
