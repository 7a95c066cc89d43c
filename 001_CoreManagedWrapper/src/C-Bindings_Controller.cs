/*
 * Gives managed callers an owned native copy of a transaction bridge. The TransactionBridgeBase
 * constructor first copies the given native object into a fresh native allocation, then registers
 * with Converters' unmanaged-object counter and keeps the number it gets back. Explicit disposal
 * and finalization both end in forceDispose. TransactionBridge only passes its pointer to that
 * base. NativeControllerRef just stores a controller pointer, which it neither copies nor frees.
 */
using System;
using System.Runtime.InteropServices;
using Garrimex.API;
using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{

internal class NativeControllerRef
{
    public unsafe AController* nativeReference;

    public unsafe NativeControllerRef (AController* obj)
    {
        nativeReference = obj;
    }
}

public partial class TransactionBridgeBase : IDisposable
{
    protected unsafe TransactionBridgeNative* nativeObject;

    /// <summary>
    /// Number returned by Converters.IncrementUnmanagedCount; it stays 0 if construction fails
    /// before registration, and it labels the stack trace saved on destruction.
    /// </summary>
    protected long objNum;
    protected unsafe void AllocateNativeObject (TransactionBridgeNative* createFrom)
    {
        // Allocates an 8-byte native block, then copy-constructs createFrom into it; the size
        // given to delete below must match this one.
        TransactionBridgeNative* p = (TransactionBridgeNative*) Module1.@new(8u);
        TransactionBridgeNative* t;
        try
        {
            if (p != null)
            {
                t = Module1.TransactionBridgeNative_Copy(p, createFrom);
            }
            else
            {
                t = null;
            }
        }
        catch
        {
            // If the native copy throws, the raw block is freed here so it does not leak, and the
            // exception is rethrown to the constructor.
            Module1.delete((void*) p, 8u);
            throw;
        }

        // When the allocation returned null, nativeObject stays null; IsNativeNull then reports
        // true and GetNativePointer throws.
        nativeObject = t;
    }

    public unsafe TransactionBridgeBase (TransactionBridgeNative* createFrom)    {
        nativeObject = null;
        objNum = 0;
        // The allocation runs before registration, so a failed copy never increments the unmanaged
        // count.
        AllocateNativeObject(createFrom);
        objNum = Converters.IncrementUnmanagedCount(this , 
            Converters.IsTransactionBridgeCount());
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public unsafe bool IsNativeNull ()    {
        TransactionBridgeNative* t = nativeObject;
        // A non-null pointer still counts as null when the native equality check, which treats the
        // bridge as a TransactionNative, matches it against null.
        return t == null || Module1.TransactionNative_Equals((TransactionNative*) t, null);
    }

    public unsafe TransactionBridgeNative* GetNativePointer ()    {
        // Throws instead of handing native code a null or null-equivalent object.
        if (IsNativeNull())
        {
            throw new System.NullReferenceException();
        }

        return nativeObject;
    }

    private void DisposeFinalizing ()
    {
        if ((Converters.IsTransactionBridgeCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    private void DisposeManaged ()
    {
        if ((Converters.IsTransactionBridgeCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
        else
        {
            DisposeFinalizing();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Disposal has already released the native side, so the finalizer is suppressed to keep
        // forceDispose from being reached a second time.
        GC.SuppressFinalize(this);
    }

    ~TransactionBridgeBase()
    {
        Dispose(false);
    }

}

internal partial class TransactionBridge :
    TransactionBridgeBase,
    ITransactionBridge<IConstController, IController>
{
    public unsafe TransactionBridge (TransactionBridgeNative* p) : base (p)
    {
    }
}


}
