/*
 * Wraps native objects in disposable managed classes, bridges native callbacks to managed
 * delegates, and exposes native state records through managed interfaces. Each wrapper class asks
 * Module1.@new for a raw block, hands that block and the source pointer to a Module1 function,
 * keeps the pointer it returns, and registers itself through Converters.IncrementUnmanagedCount,
 * storing the number it gets back. Disposal, explicit or from finalization, may save a stack trace
 * through Converters keyed by that number, then calls forceDispose. The locked subclasses lower a
 * read-lock count before the base disposal runs. The state record classes keep the native pointer
 * they are given and forward each property and method to a Module1 function.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
public partial class ElementWrapper : System.IDisposable
{
    /// <summary>
    /// Pointer produced in AllocateNative. It is null when Module1.@new returned null, and in that
    /// case IsNull returns true and GetNativePointer throws.
    /// </summary>
    protected unsafe Garrimex.Util.NativeElement* nativeObject;
    /// <summary>
    /// Number returned by Converters.IncrementUnmanagedCount for this instance. It stays 0 until
    /// construction finishes and is the key passed to Converters.SaveStackTraceToFile on disposal.
    /// </summary>
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeElement* createFrom)
    {
        // A raw block of 28 bytes is requested first. The delete in the catch passes the same 28,
        // so the two values must change together.
        Garrimex.Util.NativeElement* tempNewObject = (Garrimex.Util.NativeElement*)Module1.@new((uint)(28u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kkf is given the fresh block and the source pointer, and its return
                // value, not tempNewObject itself, becomes the stored pointer.
                nativeObject = Module1.kkf(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            // If Module1.kkf throws, nativeObject was never set and nothing else holds the block,
            // so it is released here and the exception is rethrown with its original stack.
            Module1.delete((void*)tempNewObject, 28u);
            throw;
        }
    }
    public unsafe ElementWrapper(Garrimex.Util.NativeElement* createFrom)
    {
        // Fields are reset before allocation, so a throw from AllocateNative leaves a null pointer
        // and objNum at 0.
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeElement*)createFrom);
        // Registration happens only after AllocateNative returns, so a throwing allocation is
        // never counted. A null result from Module1.@new still is counted.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nnd());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        // True exactly when nativeObject is null. The byte round-trip still yields an ordinary
        // bool.
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeElement* GetNativePointer()
    {
        // The field is read once into a local so the null check and the returned value agree.
        Garrimex.Util.NativeElement* tempObject = nativeObject;
        if (tempObject == null)
        {
            // Callers get a managed exception instead of a null native pointer they might
            // dereference.
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        // A stack trace keyed by objNum is written only when Converters.nnd() returns true and
        // saveStackTrace includes dtorCalledFromFinalizer. forceDispose runs either way.
        if (Converters.nnd() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        // Same condition and steps as OnFinalize. The two differ only in which Dispose branch
        // reaches them.
        if (Converters.nnd() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        // true arrives from the public Dispose method, false from finalization.
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        Dispose(true);
        // Runs after Dispose(true), so the runtime skips finalization for an object that has
        // already been disposed here.
        GC.SuppressFinalize(this);
    }
}

public partial class ConstBatchOwner : ElementWrapper, IConstSharedOwner<IStateRecord<AdhocState, ABatchAdhocData>>
{
    /// <summary>
    /// The pointer goes straight to ElementWrapper, which copies it through Module1.kkf and
    /// registers the instance under Converters.nnd().
    /// </summary>
    public unsafe ConstBatchOwner(Garrimex.Util.NativeElement* p) : base((Garrimex.Util.NativeElement*)p)
    {

    }
}


public partial class AdhocOwnerWrapper : System.IDisposable
{
    /// <summary>
    /// Pointer returned by Module1.kke in AllocateNative, or null if Module1.@new gave null.
    /// </summary>
    protected unsafe Garrimex.Util.NativeAdhocOwner* nativeObject;
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeAdhocOwner* createFrom)
    {
        // Uses the same 28-byte request and matching delete size as ElementWrapper.
        Garrimex.Util.NativeAdhocOwner* tempNewObject = (Garrimex.Util.NativeAdhocOwner*)Module1.@new((uint)(28u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kke receives the new block and the source pointer. Its result is what
                // GetNativePointer later returns.
                nativeObject = Module1.kke(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            // Frees the block only on failure. On success it is reachable through nativeObject.
            Module1.delete((void*)tempNewObject, 28u);
            throw;
        }
    }
    public unsafe AdhocOwnerWrapper(Garrimex.Util.NativeAdhocOwner* createFrom)
    {
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeAdhocOwner*)createFrom);
        // Registered with Converters.nnc(), the same call that gates the stack-trace saving in
        // OnFinalize and OnDispose.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nnc());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeAdhocOwner* GetNativePointer()
    {
        Garrimex.Util.NativeAdhocOwner* tempObject = nativeObject;
        if (tempObject == null)
        {
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        // Stack-trace saving depends on Converters.nnc() and the dtorCalledFromFinalizer flag.
        // forceDispose is called unconditionally.
        if (Converters.nnc() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        if (Converters.nnc() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        // Dispose(true) routes to OnDispose before finalization is suppressed.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public partial class ConstAdhocOwner : AdhocOwnerWrapper, IConstSharedOwner<IStateRecord<AdhocState, AAdhocData>>
{
    /// <summary>
    /// Registration and copying happen in the AdhocOwnerWrapper constructor.
    /// </summary>
    public unsafe ConstAdhocOwner(Garrimex.Util.NativeAdhocOwner* p) : base((Garrimex.Util.NativeAdhocOwner*)p)
    {

    }
}


internal partial class InvalidRelPathEventBridge
{
    /// <summary>
    /// The managed handler this bridge forwards to. destruct sets it to null.
    /// </summary>
    TEventDelegate<DotNetApiInterface.InvalidRelPath> realDelegate;
    
    /// <summary>
    /// A normal GCHandle to this bridge, allocated in the constructor. While it is held, the
    /// garbage collector cannot reclaim the bridge.
    /// </summary>
    GCHandle thisHandle;
    
    /// <summary>
    /// Delegate instances are kept in fields so they stay alive as long as the bridge does.
    /// </summary>
    DestructDelegate destructDelegate;
    CallDelegate callDelegate;
    
    /// <summary>
    /// After this runs, the bridge can be collected. A second call throws
    /// InvalidOperationException, because Free has already cleared the handle stored in thisHandle.
    /// </summary>
    void destruct()
    {
        // Clears the reference to the managed handler before the self-handle is released.
        realDelegate = null;
        thisHandle.Free();
    }

    public unsafe InvalidRelPathEventBridge(TEventDelegate<DotNetApiInterface.InvalidRelPath> realDel)
    {
        realDelegate = realDel;
    
        // The bridge roots itself here, and in this class only destruct frees the handle. destruct
        // must run exactly once, or the bridge and its handler stay in memory.
        GCHandle h = GCHandle.Alloc(this);
        thisHandle = h;
  
        // Both delegates are created once, in the constructor, so the same instances are used for
        // the bridge's whole life.
        destructDelegate = destruct;
        callDelegate = call;
    }
    /// <summary>
    /// Callback shape carrying a native InvalidRelPath pointer.
    /// </summary>
    public unsafe delegate void CallDelegate(Garrimex.API.InvalidRelPath* invalidRelPath);
    public delegate void DestructDelegate();
}


internal partial class StringDoubleEventBridge
{
    /// <summary>
    /// Handler taking a string and a double, released by destruct.
    /// </summary>
    TEventDelegate<string, double> realDelegate;
    
    GCHandle thisHandle;
    
    DestructDelegate destructDelegate;
    CallDelegate callDelegate;
    
    void destruct()
    {
        realDelegate = null;
        // Frees the self-handle taken in the constructor. It may be called only once.
        thisHandle.Free();
    }

    public unsafe StringDoubleEventBridge(TEventDelegate<string, double> realDel)
    {
        realDelegate = realDel;
    
        // The bridge keeps itself alive through this handle until destruct frees it.
        GCHandle h = GCHandle.Alloc(this);
        thisHandle = h;
  
        destructDelegate = destruct;
        callDelegate = call;
    }
    /// <summary>
    /// Native callback shape: a RelPath pointer and a double progress value.
    /// </summary>
    public unsafe delegate void CallDelegate(Garrimex.Util.RelPath* path, double progress);
    public delegate void DestructDelegate();
}


internal partial class StringStateRecordEventBridge
{
    /// <summary>
    /// Handler taking a string and an adhoc state record, released by destruct.
    /// </summary>
    TEventDelegate<string, IStateRecord<AdhocState, AAdhocData>> realDelegate;
    
    GCHandle thisHandle;
    
    DestructDelegate destructDelegate;
    CallDelegate callDelegate;
    
    void destruct()
    {
        realDelegate = null;
        // Frees the self-handle. A second call throws.
        thisHandle.Free();
    }

    public unsafe StringStateRecordEventBridge(TEventDelegate<string, IStateRecord<AdhocState, AAdhocData>> realDel)
    {
        realDelegate = realDel;
    
        // Roots the bridge until destruct runs.
        GCHandle h = GCHandle.Alloc(this);
        thisHandle = h;
  
        destructDelegate = destruct;
        callDelegate = call;
    }
    /// <summary>
    /// Native callback shape: a RelPath pointer and a native adhoc state record pointer.
    /// </summary>
    public unsafe delegate void CallDelegate(Garrimex.Util.RelPath* dataPath, Garrimex.Util.NativeAdhocStateRecord* stateRecord);
    public delegate void DestructDelegate();
}


public partial class FileWrapper : IDisposable
{
    protected unsafe Garrimex.Util.NativeFile* nativeObject;
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeFile* createFrom)
    {
        // 28-byte request, matched by the size passed to delete on failure.
        Garrimex.Util.NativeFile* tempNewObject = (Garrimex.Util.NativeFile*)Module1.@new((uint)(28u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kmq builds the stored pointer from the new block and the source.
                nativeObject = Module1.kmq(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            // Releases the block only when Module1.kmq throws, then rethrows.
            Module1.delete((void*)tempNewObject, 28u);
            throw;
        }
    }
    public unsafe FileWrapper(Garrimex.Util.NativeFile* createFrom)
    {
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeFile*)createFrom);
        // Registered with Converters.nni(), the same call that gates stack-trace saving on
        // disposal.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nni());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeFile* GetNativePointer()
    {
        Garrimex.Util.NativeFile* tempObject = nativeObject;
        if (tempObject == null)
        {
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        // Trace saving is gated by Converters.nni() and dtorCalledFromFinalizer. forceDispose
        // always runs.
        if (Converters.nni() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        if (Converters.nni() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public partial class FileOwner : FileWrapper, ISharedOwner<IConstFile, IFile>
{
    /// <summary>
    /// Copying and registration happen in the FileWrapper constructor.
    /// </summary>
    public unsafe FileOwner(Garrimex.Util.NativeFile* p) : base((Garrimex.Util.NativeFile*)p)
    {

    }
}


public partial class DirectoryWrapper : IDisposable
{
    protected unsafe Garrimex.Util.NativeDirectory* nativeObject;
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeDirectory* createFrom)
    {
        // Same 28-byte request and failure-path delete size as the other wrappers.
        Garrimex.Util.NativeDirectory* tempNewObject = (Garrimex.Util.NativeDirectory*)Module1.@new((uint)(28u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kmr turns the new block and the source pointer into the stored pointer.
                nativeObject = Module1.kmr(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            Module1.delete((void*)tempNewObject, 28u);
            throw;
        }
    }
    public unsafe DirectoryWrapper(Garrimex.Util.NativeDirectory* createFrom)
    {
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeDirectory*)createFrom);
        // Converters.nnh() is passed at registration and checked again before stack-trace saving.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nnh());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeDirectory* GetNativePointer()
    {
        Garrimex.Util.NativeDirectory* tempObject = nativeObject;
        if (tempObject == null)
        {
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        // Trace saving is gated by Converters.nnh() and the dtorCalledFromFinalizer flag.
        if (Converters.nnh() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        if (Converters.nnh() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public partial class DirectoryOwner : DirectoryWrapper, ISharedOwner<IConstDirectory, IDirectory>
{
    public unsafe DirectoryOwner(Garrimex.Util.NativeDirectory* p) : base((Garrimex.Util.NativeDirectory*)p)
    {

    }
}


public partial class DrmWrapper : IDisposable
{
    protected unsafe Garrimex.Util.NativeDrm* nativeObject;
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeDrm* createFrom)
    {
        // 28 bytes again, matched by the delete size in the catch.
        Garrimex.Util.NativeDrm* tempNewObject = (Garrimex.Util.NativeDrm*)Module1.@new((uint)(28u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kms produces the stored pointer from the new block and the source.
                nativeObject = Module1.kms(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            Module1.delete((void*)tempNewObject, 28u);
            throw;
        }
    }
    public unsafe DrmWrapper(Garrimex.Util.NativeDrm* createFrom)
    {
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeDrm*)createFrom);
        // Converters.nng() is passed at registration and checked again in OnFinalize and
        // OnDispose.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nng());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeDrm* GetNativePointer()
    {
        Garrimex.Util.NativeDrm* tempObject = nativeObject;
        if (tempObject == null)
        {
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        if (Converters.nng() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        if (Converters.nng() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public partial class DrmOwner : DrmWrapper, ISharedOwner<IConstDrm, IDrm>
{
    public unsafe DrmOwner(Garrimex.Util.NativeDrm* p) : base((Garrimex.Util.NativeDrm*)p)
    {

    }
}


public partial class LockedObjectWrapper : IDisposable
{
    protected unsafe Garrimex.Util.NativeLockedObject* nativeObject;
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeLockedObject* createFrom)
    {
        // This wrapper requests 40 bytes, not the 28 used by the others. The delete in the catch
        // uses the same 40.
        Garrimex.Util.NativeLockedObject* tempNewObject = (Garrimex.Util.NativeLockedObject*)Module1.@new((uint)(40u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kkv produces the stored pointer. On a throw, the 40-byte block is freed.
                nativeObject = Module1.kkv(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            Module1.delete((void*)tempNewObject, 40u);
            throw;
        }
    }
    public unsafe LockedObjectWrapper(Garrimex.Util.NativeLockedObject* createFrom)
    {
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeLockedObject*)createFrom);
        // Converters.nnf() is passed at registration and checked before stack-trace saving.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nnf());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeLockedObject* GetNativePointer()
    {
        Garrimex.Util.NativeLockedObject* tempObject = nativeObject;
        if (tempObject == null)
        {
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        // Because forceDispose is virtual, the LockedAdhocObject override runs here and lowers the
        // read-lock count on the finalizer path as well.
        if (Converters.nnf() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        if (Converters.nnf() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

internal partial class LockedAdhocObject : LockedObjectWrapper, ILockedObject<IStateRecord<AdhocState, AAdhocData>>
{
    IConstSharedOwner<IStateRecord<AdhocState, AAdhocData>> owner;
    /// <summary>
    /// Converters.DecrementReadLockCount runs before base.forceDispose, so the count is lowered
    /// even if the base disposal throws.
    /// </summary>
    public override void forceDispose()
    {
        Converters.DecrementReadLockCount();
        base.forceDispose();
    }
}


public partial class LockedBatchObjectWrapper : IDisposable
{
    protected unsafe Garrimex.Util.NativeLockedBatchObject* nativeObject;
    protected long objNum;
    protected unsafe void AllocateNative(Garrimex.Util.NativeLockedBatchObject* createFrom)
    {
        // 40-byte request, as in LockedObjectWrapper, matched by the delete size on failure.
        Garrimex.Util.NativeLockedBatchObject* tempNewObject = (Garrimex.Util.NativeLockedBatchObject*)Module1.@new((uint)(40u));
        try
        {
            if (tempNewObject != null)
            {
                // Module1.kku builds the stored pointer from the new block and the source.
                nativeObject = Module1.kku(tempNewObject, createFrom);
            }
            else
            {
                nativeObject = null;
            }
        }
        catch 
        {
            Module1.delete((void*)tempNewObject, 40u);
            throw;
        }
    }
    public unsafe LockedBatchObjectWrapper(Garrimex.Util.NativeLockedBatchObject* createFrom)
    {
        this.nativeObject = null;
        this.objNum = 0;
        AllocateNative((Garrimex.Util.NativeLockedBatchObject*)createFrom);
        // Converters.nne() is passed at registration and checked before stack-trace saving.
        this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nne());
    }
    [return:MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsNull()
    {
        return (( nativeObject == null )? 1: (byte)0) != 0;
    }
    public unsafe Garrimex.Util.NativeLockedBatchObject* GetNativePointer()
    {
        Garrimex.Util.NativeLockedBatchObject* tempObject = nativeObject;
        if (tempObject == null)
        {
            throw new NullReferenceException();
        }
        return tempObject;
    }
    
    void OnFinalize()
    {
        // Virtual dispatch reaches the LockedBatchObject override from both disposal paths.
        if (Converters.nne() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    void OnDispose()
    {
        if (Converters.nne() && Converters.saveStackTrace.HasFlag(StackTraceInterest.dtorCalledFromFinalizer))
            Converters.SaveStackTraceToFile(this.objNum);
        this.forceDispose();
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        // call from finalizer
        else
        {
            OnFinalize();
        }
       
    }
    
    // Call Dispose to manually release the resource.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

internal partial class LockedBatchObject : LockedBatchObjectWrapper, ILockedObject<IStateRecord<AdhocState, ABatchAdhocData>>
{
    IConstSharedOwner<IStateRecord<AdhocState, ABatchAdhocData>> owner;
    /// <summary>
    /// Decrements the read-lock count first, then runs the base disposal. Either disposal path
    /// reaches this override.
    /// </summary>
    public override void forceDispose()
    {
        Converters.DecrementReadLockCount();
        base.forceDispose();
    }
}


/// <summary>
/// Holds a native batch state record pointer exactly as given. Unlike the wrapper classes, it does
/// no allocation or copying, does not register with Converters, and does not implement IDisposable.
/// </summary>
internal class BatchStateRecordBase
{
    public unsafe Garrimex.Util.NativeBatchStateRecord* nativeReference;
    public unsafe BatchStateRecordBase(Garrimex.Util.NativeBatchStateRecord* obj)
    {
        nativeReference = obj;
    }
}

internal partial class BatchStateRecord : BatchStateRecordBase, IStateRecord<AdhocState, ABatchAdhocData>
{
    public virtual unsafe ABatchAdhocData Data
    {
        get
        {
            // Each read builds a new WBatchAdhocData over the address 128 bytes past
            // nativeReference. Nothing is cached, so two reads give two wrapper objects over the
            // same native data.
            return new WBatchAdhocData((Garrimex.API.BatchAdhocStates.Data*)((byte*)nativeReference + 128));
        }

    }

    public virtual unsafe bool IsInTransaction
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            // The batch pointer is cast to StateRecordBase. The same Module1.knj call serves
            // AdhocStateRecord.
            return Module1.knj((Garrimex.Util.StateRecordBase*)nativeReference);        
        }

    }

    public virtual unsafe AdhocState[] TransactionStates
    {
        get
        {
            // Module1.kjd reads from the typed batch pointer, and Module1.hds converts its result
            // into the returned AdhocState array.
            return Module1.hds(Module1.kjd(nativeReference));          
        }

    }

    public virtual unsafe double Progress
    {
        get
        {
            return Module1.knk((Garrimex.Util.StateRecordBase*)nativeReference);          
        }

    }
    [return:MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool IsInState(AdhocState state)
    {
        // The state queries kjc, kja and kjb take the typed batch pointer. The transaction and
        // progress calls below take the StateRecordBase cast.
        return Module1.kjc(nativeReference, state);          
    }

    public virtual unsafe AdhocState GetLastStableState()
    {
        return Module1.kja(nativeReference);          
    }

    public virtual unsafe AdhocState GetState()
    {
        return Module1.kjb(nativeReference);          
    }

    public virtual unsafe void StartAllTransactions()
    {
        // Start and stop calls return nothing. Their effect comes entirely from the Module1
        // function applied to the shared base pointer.
        Module1.knl((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    public virtual unsafe void StopCurrentTransaction()
    {
        Module1.knm((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    public virtual unsafe void StopAllTransactions()
    {
        Module1.knn((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
    {
        // pp must be a WProgressProvider. Any other IProgressProvider implementation throws
        // InvalidCastException, and a null pp throws NullReferenceException when real() is called.
        Module1.kno((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
    {
        Module1.knp((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
    {
        // The same cast rule applies to the removal methods, which pass the result of real() to
        // Module1.knq or knr.
        Module1.knq((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
    {
        Module1.knr((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool CanCurrentTransactionRun()
    {
        // Returns the Module1.kns result unchanged.
        return Module1.kns((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool CanAllTransactionsRun()
    {
        return Module1.knt((Garrimex.Util.StateRecordBase*)nativeReference);          
    }
}


/// <summary>
/// Holds a native adhoc state record pointer as given, with no copying, registration or disposal in
/// this class.
/// </summary>
internal class AdhocStateRecordBase
{
    public unsafe Garrimex.Util.NativeAdhocStateRecord* nativeReference;
    public unsafe AdhocStateRecordBase(Garrimex.Util.NativeAdhocStateRecord* obj)
    {
        nativeReference = obj;
    }
}

internal partial class AdhocStateRecord : AdhocStateRecordBase, IStateRecord<AdhocState, AAdhocData>
{
    public virtual unsafe AAdhocData Data
    {
        get
        {
            // Builds a new WAdhocData over the address 128 bytes past nativeReference on every
            // read, the same offset used by BatchStateRecord.Data.
            return new WAdhocData((Garrimex.API.AdhocStates.Data*)((byte*)nativeReference + 128));
        }

    }

    public virtual unsafe bool IsInTransaction
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            return Module1.knj((Garrimex.Util.StateRecordBase*)nativeReference);        
        }

    }

    public virtual unsafe AdhocState[] TransactionStates
    {
        get
        {
            // Module1.kjh replaces the batch variant's kjd. The result is converted by the same
            // Module1.hds.
            return Module1.hds(Module1.kjh(nativeReference));          
        }

    }

    public virtual unsafe double Progress
    {
        get
        {
            return Module1.knk((Garrimex.Util.StateRecordBase*)nativeReference);          
        }

    }
    [return:MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool IsInState(AdhocState state)
    {
        // The adhoc-specific queries kjg, kje and kjf take the typed pointer. The remaining
        // members share their Module1 calls with BatchStateRecord.
        return Module1.kjg(nativeReference, state);          
    }

    public virtual unsafe AdhocState GetLastStableState()
    {
        return Module1.kje(nativeReference);          
    }

    public virtual unsafe AdhocState GetState()
    {
        return Module1.kjf(nativeReference);          
    }

    public virtual unsafe void StartAllTransactions()
    {
        Module1.knl((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    public virtual unsafe void StopCurrentTransaction()
    {
        Module1.knm((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    public virtual unsafe void StopAllTransactions()
    {
        Module1.knn((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
    {
        // pp is cast to WProgressProvider before real() is called, so the same
        // InvalidCastException and NullReferenceException cases apply.
        Module1.kno((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
    {
        Module1.knp((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
    {
        Module1.knq((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
    {
        Module1.knr((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());          
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool CanCurrentTransactionRun()
    {
        return Module1.kns((Garrimex.Util.StateRecordBase*)nativeReference);          
    }

    [return:MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool CanAllTransactionsRun()
    {
        return Module1.knt((Garrimex.Util.StateRecordBase*)nativeReference);          
    }
}
}
