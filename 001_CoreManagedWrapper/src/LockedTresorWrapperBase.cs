/*
 * Wraps a NativeLockedTresor created from the constructor's pointer by InitializeNative, then
 * keeps the number from Converters.IncrementUnmanagedCount in objNum. Disposal from Dispose() or
 * the finalizer goes through Dispose(bool) to forceDispose, which LockedTresorStateObject
 * overrides to decrement the read lock count first. A stack trace is saved under objNum beforehand
 * when Converters.isLockedObjectCheck5() is true and saveStackTrace has Disposals.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class LockedTresorWrapperBase : System.IDisposable
    {
        protected unsafe NativeLockedTresor* nativeObject;
        protected long objNum = 0;
        unsafe protected void InitializeNative(NativeLockedTresor* createFrom) {
            NativeLockedTresor* allocated = (NativeLockedTresor*)Module1.@new(40u);
            bool constructed = false;
            NativeLockedTresor* createdObject;
            try
            {
                // If Module1.@new gives null, Module1.mgi is not called and nativeObject ends up
                // null without throwing.
                createdObject = allocated != null ? Module1.mgi(allocated, createFrom) : null;
                constructed = true;
            }
            finally
            {
                // constructed is false here only when mgi threw. The block is then returned
                // through Module1.delete with the same 40, and the exception leaves the
                // constructor.
                if (!constructed) { Module1.delete(allocated, 40u); }
            }
            nativeObject = createdObject;
        }
        unsafe public LockedTresorWrapperBase(NativeLockedTresor* createFrom) {
            nativeObject = null;
            InitializeNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.isLockedObjectCheck5());
        }
        ~LockedTresorWrapperBase()
        {
            Dispose(false);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsNativeNull() {
            return nativeObject == null;
        }

        unsafe public NativeLockedTresor* GetNativePointer() {
            NativeLockedTresor* result = nativeObject;
            // This throws NullReferenceException instead of handing out a null pointer;
            // IsNativeNull lets callers check first.
            if (result == null) { throw new NullReferenceException(); }
            return result;
        }
        private void finalizerMethod() {
            if (Converters.isLockedObjectCheck5() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposals)) { Converters.SaveStackTraceToFile(objNum); }
            forceDispose();
        }
        private void standardMethod() {
            if (Converters.isLockedObjectCheck5() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposals)) { Converters.SaveStackTraceToFile(objNum); }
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
