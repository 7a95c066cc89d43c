/*
 * Wraps native scope-guard and live-link owner objects in disposable managed handles. Each
 * handle's constructor copy-constructs its own native object into freshly allocated memory from
 * the pointer it is given. It then registers itself with Converters to get an object number.
 * Disposal, whether explicit or from the finalizer, saves a stack trace keyed by that number when
 * counting for the type is on and destruction traces are requested, then calls forceDispose.
 * WScopeGuard reaches the native object only through GetNativePointer.
 */
using System;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{

public partial class ScopeGuardHandle : IDisposable
{
    /// <summary>
    /// Points to the handle's own copy of the guard, not to the pointer passed to the constructor.
    /// </summary>
    protected unsafe Garrimex.Util.ScopeGuard* nativeObject;

    /// <summary>
    /// Key for the saved stack-trace file, returned by Converters.IncrementUnmanagedCount; it stays
    /// 0 if AllocateNativeObject throws.
    /// </summary>
    protected long objNum;
    private void DisposeFinalizing ()
    {
        if ((Converters.IsScopeGuardCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    private void DisposeManaged ()
    {
        if ((Converters.IsScopeGuardCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        // True when called from Dispose(), false when called from the finalizer; both branches do
        // the same trace-then-forceDispose work.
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
        // Stops the finalizer from running Dispose(false) again after an explicit Dispose.
        GC.SuppressFinalize(this);
    }

    ~ScopeGuardHandle()
    {
        Dispose(false);
    }

    protected unsafe void AllocateNativeObject (Garrimex.Util.ScopeGuard* createFrom)
    {
        // The 16-byte size given to new must match the size later passed to delete.
        Garrimex.Util.ScopeGuard* p = (Garrimex.Util.ScopeGuard*) Module1.@new(16u);
        Garrimex.Util.ScopeGuard* t;
        try
        {
            if (p != null)
            {
                // Copy-constructs the guard in place at p from createFrom and returns the pointer
                // that is kept.
                t = Module1.ScopeGuard_Copy(p, createFrom);
            }
            else
            {
                t = null;
            }
        }
        catch
        {
            // If the copy throws, the raw block is freed before rethrowing so it does not leak,
            // and nativeObject remains null.
            Module1.delete((void*) p, 16u);
            throw;
        }

        nativeObject = t;
    }

    public unsafe ScopeGuardHandle (Garrimex.Util.ScopeGuard* createFrom)    {
        nativeObject = null;
        objNum = 0;
        AllocateNativeObject(createFrom);
        // Registration runs only after allocation succeeded; the flag tells Converters whether
        // scope guards are being counted.
        objNum = Converters.IncrementUnmanagedCount(this , 
            Converters.IsScopeGuardCount());
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public unsafe bool IsNativeNull ()    {
        return nativeObject == null;
    }

    public unsafe Garrimex.Util.ScopeGuard* GetNativePointer ()    {
        Garrimex.Util.ScopeGuard* p = nativeObject;
        // A null pointer becomes a managed NullReferenceException here instead of being handed to
        // native code.
        if (p == null)
        {
            throw new System.NullReferenceException();
        }

        return p;
    }

}

internal class WScopeGuard :
    ScopeGuardHandle,
    DotNetApiInterface.IScopeGuard
{
    public unsafe WScopeGuard (Garrimex.Util.ScopeGuard* sg) : base (sg)
    {
    }
    public virtual unsafe void Enable ()
    {
        // Each WScopeGuard method forwards to the matching native function via GetNativePointer,
        // so it throws if no native object is held.
        Module1.ScopeGuard_Enable(GetNativePointer());
    }

    public virtual unsafe void Disable ()
    {
        Module1.ScopeGuard_Disable(GetNativePointer());
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual unsafe bool IsEnabled ()
    {
        return Module1.ScopeGuard_IsEnabled(GetNativePointer());
    }

}

public partial class LiveLinkHandle : IDisposable
{
    protected unsafe LiveLinkOwnerNative* nativeObject;

    protected long objNum;
    protected unsafe void AllocateNativeObject (LiveLinkOwnerNative* createFrom)
    {
        // Same allocate-then-copy pattern as the scope guard, with 28 bytes; delete below uses the
        // same size.
        LiveLinkOwnerNative* p = (LiveLinkOwnerNative*) Module1.@new(28u);
        LiveLinkOwnerNative* t;
        try
        {
            if (p != null)
            {
                t = Module1.LiveLinkOwnerNative_Copy(p, createFrom);
            }
            else
            {
                t = null;
            }
        }
        catch
        {
            Module1.delete((void*) p, 28u);
            throw;
        }

        nativeObject = t;
    }

    public unsafe LiveLinkHandle (LiveLinkOwnerNative* createFrom)    {
        nativeObject = null;
        objNum = 0;
        AllocateNativeObject(createFrom);
        // Uses the live-link owner counting flag instead of the scope-guard one.
        objNum = Converters.IncrementUnmanagedCount(this , 
            Converters.IsLiveLinkOwnerCount());
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public unsafe bool IsNativeNull ()    {
        return nativeObject == null;
    }

    public unsafe LiveLinkOwnerNative* GetNativePointer ()    {
        LiveLinkOwnerNative* p = nativeObject;
        if (p == null)
        {
            throw new System.NullReferenceException();
        }

        return p;
    }

    private void DisposeFinalizing ()
    {
        if ((Converters.IsLiveLinkOwnerCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    private void DisposeManaged ()
    {
        if ((Converters.IsLiveLinkOwnerCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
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
        GC.SuppressFinalize(this);
    }

    ~LiveLinkHandle()
    {
        Dispose(false);
    }

}

public partial class LiveLinkSharedOwner :
    LiveLinkHandle,
    IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>
{
    /// <summary>
    /// Inherits the copy-on-construct behaviour, so p itself is not owned or freed by this object.
    /// </summary>
    public unsafe LiveLinkSharedOwner (LiveLinkOwnerNative* p) : base (p)
    {
    }
}


}
