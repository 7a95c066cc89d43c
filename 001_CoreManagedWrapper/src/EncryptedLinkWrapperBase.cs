/*
 * Wraps a NativeEncryptedLink built from the pointer given to the constructor. InitializeNative
 * creates that object, and the constructor then keeps the number from
 * Converters.IncrementUnmanagedCount in objNum. Both Dispose() and the finalizer route through
 * Dispose(bool) to forceDispose. Before that call, a stack trace is saved under objNum when
 * Converters.isSharedOwnerCheck3() is true and saveStackTrace includes Disposals.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class EncryptedLinkWrapperBase : System.IDisposable
    {
        protected unsafe NativeEncryptedLink* nativeObject;
        protected long objNum = 0;
        unsafe protected void InitializeNative(NativeEncryptedLink* createFrom) {
            NativeEncryptedLink* allocated = (NativeEncryptedLink*)Module1.@new(28u);
            bool constructed = false;
            NativeEncryptedLink* createdObject;
            try
            {
                // A null result from Module1.@new skips Module1.mis and leaves nativeObject null
                // without throwing, so IsNativeNull then returns true.
                createdObject = allocated != null ? Module1.mis(allocated, createFrom) : null;
                constructed = true;
            }
            finally
            {
                // This branch runs only if mis threw. The block is then passed to Module1.delete
                // with the same 28, and the exception propagates out of the constructor.
                if (!constructed) { Module1.delete(allocated, 28u); }
            }
            nativeObject = createdObject;
        }
        unsafe public EncryptedLinkWrapperBase(NativeEncryptedLink* createFrom) {
            nativeObject = null;
            InitializeNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.isSharedOwnerCheck3());
        }
        ~EncryptedLinkWrapperBase()
        {
            Dispose(false);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsNativeNull() {
            return nativeObject == null;
        }

        unsafe public NativeEncryptedLink* GetNativePointer() {
            NativeEncryptedLink* result = nativeObject;
            // This throws instead of returning null, so callers that may hold an empty wrapper
            // should test IsNativeNull first.
            if (result == null) { throw new NullReferenceException(); }
            return result;
        }
        private void finalizerMethod() {
            if (Converters.isSharedOwnerCheck3() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposals)) { Converters.SaveStackTraceToFile(objNum); }
            forceDispose();
        }
        private void standardMethod() {
            if (Converters.isSharedOwnerCheck3() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposals)) { Converters.SaveStackTraceToFile(objNum); }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                standardMethod();
            }
            else
            {
                finalizerMethod();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
