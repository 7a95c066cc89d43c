/*
 * Exposes native file and directory state records, locked record handles, state-change callbacks
 * and keyed record maps through managed interfaces. The handle classes copy their native struct
 * into their own allocation and register it with Converters. The Locked variants also lower
 * Converters' read-lock count when they are force-disposed. The state-record classes keep only a
 * borrowed pointer to the change arguments and forward every query and transaction command to
 * Module1. Calls that all record kinds share go through a StateRecordBase cast, while state
 * queries use the file- or directory-specific entry points. The event bridges pin themselves with
 * a GCHandle until destruct runs, so the delegates they hold stay reachable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{

public partial class DirectoryNativeHandle : IDisposable
{
    /// <summary>
    /// Owned copy of the directory struct; it is null only if the native allocation failed.
    /// </summary>
    protected unsafe DirectoryNativeStruct* nativeObject;

    protected long objNum;
    protected unsafe void AllocateNativeObject (DirectoryNativeStruct* createFrom)
    {
        // Allocates 40 bytes for the directory struct copy; the delete in the catch block uses the
        // same size.
        DirectoryNativeStruct* p = (DirectoryNativeStruct*) Module1.@new(40u);
        DirectoryNativeStruct* t;
        try
        {
            if (p != null)
            {
                t = Module1.DirectoryNativeStruct_Copy(p, createFrom);
            }
            else
            {
                t = null;
            }
        }
        catch
        {
            // If DirectoryNativeStruct_Copy throws, the block is freed and the exception is
            // rethrown, so the constructor fails without leaking.
            Module1.delete((void*) p, 40u);
            throw;
        }

        nativeObject = t;
    }

    public unsafe DirectoryNativeHandle (DirectoryNativeStruct* createFrom)    {
        nativeObject = null;
        objNum = 0;
        AllocateNativeObject(createFrom);
        // Runs after the copy, so a throwing copy leaves objNum at 0 and never increments the
        // count.
        objNum = Converters.IncrementUnmanagedCount(this , 
            Converters.IsDirectoryHandleCount());
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public unsafe bool IsNativeNull ()    {
        return nativeObject == null;
    }

    public unsafe DirectoryNativeStruct* GetNativePointer ()    {
        DirectoryNativeStruct* p = nativeObject;
        if (p == null)
        {
            throw new System.NullReferenceException();
        }

        return p;
    }

    private void DisposeFinalizing ()
    {
        // The stack trace is saved only when directory-handle counting is on and destruction
        // tracing is selected; after that, both paths call forceDispose.
        if ((Converters.IsDirectoryHandleCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    private void DisposeManaged ()
    {
        if ((Converters.IsDirectoryHandleCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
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
        // Dispose(true) has already run forceDispose, so the finalizer is suppressed.
        GC.SuppressFinalize(this);
    }

    ~DirectoryNativeHandle()
    {
        Dispose(false);
    }

}

internal partial class LockedDirectoryHandle :
    DirectoryNativeHandle,
    ILockedObject<IStateRecord<DirectoryState, ADirectoryData>>
{
    private IConstSharedOwner<IStateRecord<DirectoryState, ADirectoryData> > owner;
    /// <summary>
    /// Lowers the read-lock count first and then lets the base release the native object, so each
    /// disposal of a locked handle lowers the count once.
    /// </summary>
    public override void forceDispose ()
    {
        Converters.DecrementReadLockCount();
        base.forceDispose();
    }
}

public partial class FileNativeHandle : IDisposable
{
    protected unsafe FileNativeStruct* nativeObject;

    protected long objNum;
    protected unsafe void AllocateNativeObject (FileNativeStruct* createFrom)
    {
        // The file struct copy also takes 40 bytes, and the catch block frees it with that size.
        FileNativeStruct* p = (FileNativeStruct*) Module1.@new(40u);
        FileNativeStruct* t;
        try
        {
            if (p != null)
            {
                t = Module1.FileNativeStruct_Copy(p, createFrom);
            }
            else
            {
                t = null;
            }
        }
        catch
        {
            Module1.delete((void*) p, 40u);
            throw;
        }

        nativeObject = t;
    }

    public unsafe FileNativeHandle (FileNativeStruct* createFrom)    {
        nativeObject = null;
        objNum = 0;
        AllocateNativeObject(createFrom);
        // Counts the handle only after a successful copy, which keeps failed constructions out of
        // the unmanaged count.
        objNum = Converters.IncrementUnmanagedCount(this , 
            Converters.IsFileHandleCount());
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public unsafe bool IsNativeNull ()    {
        return nativeObject == null;
    }

    public unsafe FileNativeStruct* GetNativePointer ()    {
        FileNativeStruct* p = nativeObject;
        if (p == null)
        {
            throw new System.NullReferenceException();
        }

        return p;
    }

    private void DisposeFinalizing ()
    {
        // Same as in the directory handle: an optional trace dump for objNum, then forceDispose,
        // whether finalizing or disposing.
        if ((Converters.IsFileHandleCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
        {
            Converters.SaveStackTraceToFile(objNum);
        }

        forceDispose();
    }

    private void DisposeManaged ()
    {
        if ((Converters.IsFileHandleCount()) && (Converters.saveStackTrace & StackTraceInterest.Destruction) != 0)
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

    ~FileNativeHandle()
    {
        Dispose(false);
    }

}

internal partial class LockedFileHandle :
    FileNativeHandle,
    ILockedObject<IStateRecord<FileState, AFileData>>
{
    private IConstSharedOwner<IStateRecord<FileState, AFileData> > owner;
    /// <summary>
    /// Lowers the read-lock count, then runs the base release; an override of this must keep
    /// calling base.forceDispose or the native copy is not released.
    /// </summary>
    public override void forceDispose ()
    {
        Converters.DecrementReadLockCount();
        base.forceDispose();
    }
}

/// <summary>
/// Holds a borrowed pointer to FileChangeArgs; the record never frees it, so the native args must
/// outlive any FileStateRecord built on them.
/// </summary>
internal class FileStateRecordBase
{
    public unsafe FileChangeArgs* nativeReference;
    public unsafe FileStateRecordBase (FileChangeArgs* obj)
    {
        nativeReference = obj;
    }
}

internal partial class FileStateRecord :
    FileStateRecordBase,
    IStateRecord<FileState, AFileData>
{
    public virtual AFileData Data
    {
        get
        {
            unsafe
            {
                // Each read builds a new WFileData over the data block that starts 128 bytes into
                // the FileChangeArgs, so no managed copy is cached between reads.
                return new WFileData
                (
                    (Garrimex.API.FileStates.Data*)((byte*)nativeReference + 128)
                );
            }
        }
    }

    public virtual bool IsInTransaction
    {
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                // The change args are treated as the common StateRecordBase for transaction
                // queries shared by all record kinds.
                return Module1.StateRecord_IsInTransaction((StateRecordBase*) nativeReference);
            }
        }
    }

    public virtual FileState[] TransactionStates
    {
        get
        {
            unsafe
            {
                // The native list of transaction states is converted into a new managed array on
                // every read.
                return Module1.FileStatesToArray(Module1.FileRecord_TransactionStates(nativeReference));
            }
        }
    }

    public virtual double Progress
    {
        get
        {
            unsafe
            {
                return Module1.StateRecord_Progress((StateRecordBase*) nativeReference);
            }
        }
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual bool IsInState (FileState state)
    {
        unsafe
        {
            // State queries use the file-specific entry points, which take the FileChangeArgs
            // pointer directly, with no StateRecordBase cast.
            return Module1.FileRecord_IsInState(nativeReference, state);
        }
    }

    public virtual FileState GetLastStableState ()
    {
        unsafe
        {
            return Module1.FileRecord_GetLastStableState(nativeReference);
        }
    }

    public virtual FileState GetState ()
    {
        unsafe
        {
            return Module1.FileRecord_GetState(nativeReference);
        }
    }

    public virtual void StartAllTransactions ()
    {
        unsafe
        {
            // Start and stop commands act on the native record that nativeReference points to;
            // nothing is stored on the managed side.
            Module1.StateRecord_StartAllTransactions((StateRecordBase*) nativeReference);
        }
    }

    public virtual void StopCurrentTransaction ()
    {
        unsafe
        {
            Module1.StateRecord_StopCurrentTransaction((StateRecordBase*) nativeReference);
        }
    }

    public virtual void StopAllTransactions ()
    {
        unsafe
        {
            Module1.StateRecord_StopAllTransactions((StateRecordBase*) nativeReference);
        }
    }

    public virtual void AddProgressProviderParentToCurrentTransaction (IProgressProvider pp)
    {
        unsafe
        {
            // The cast needs the provider to be a WProgressProvider: any other type throws
            // InvalidCastException, and a null provider throws NullReferenceException at the
            // real() call.
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_AddProgressProviderParentToCurrentTransaction((StateRecordBase*) nativeReference, nat);
        }
    }

    public virtual void AddProgressProviderParentToAllTransactions (IProgressProvider pp)
    {
        unsafe
        {
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_AddProgressProviderParentToAllTransactions((StateRecordBase*) nativeReference, nat);
        }
    }

    public virtual void RemoveProgressProviderParentFromCurrentTransaction (IProgressProvider pp)
    {
        unsafe
        {
            var nat = ((WProgressProvider) pp).real();
            // Removal unwraps the provider in the same way as adding, so it must be the same kind
            // of wrapper that was added.
            Module1.StateRecord_RemoveProgressProviderParentFromCurrentTransaction((StateRecordBase*) nativeReference, nat);
        }
    }

    public virtual void RemoveProgressProviderParentFromAllTransactions (IProgressProvider pp)
    {
        unsafe
        {
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_RemoveProgressProviderParentFromAllTransactions((StateRecordBase*) nativeReference, nat);
        }
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual bool CanCurrentTransactionRun ()
    {
        unsafe
        {
            // The answer comes straight from the native record each time; it is not cached.
            return Module1.StateRecord_CanCurrentTransactionRun((StateRecordBase*) nativeReference);
        }
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual bool CanAllTransactionsRun ()
    {
        unsafe
        {
            return Module1.StateRecord_CanAllTransactionsRun((StateRecordBase*) nativeReference);
        }
    }
}

internal class DirectoryStateRecordBase
{
    /// <summary>
    /// Borrowed pointer to DirectoryChangeArgs, like the one in FileStateRecordBase; it is not
    /// copied or freed here.
    /// </summary>
    public unsafe DirectoryChangeArgs* nativeReference;
    public unsafe DirectoryStateRecordBase (DirectoryChangeArgs* obj)
    {
        nativeReference = obj;
    }
}

internal partial class DirectoryStateRecord :
    DirectoryStateRecordBase,
    IStateRecord<DirectoryState, ADirectoryData>
{
    public virtual ADirectoryData Data
    {
        get
        {
            unsafe
            {
                // A new WDirectoryData is built on each read over the block at byte offset 128 of
                // the directory change args.
                return new WDirectoryData
                (
                    (Garrimex.API.DirectoryStates.Data*)((byte*)nativeReference + 128)
                );
            }
        }
    }

    public virtual bool IsInTransaction
    {
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        get
        {
            unsafe
            {
                return Module1.StateRecord_IsInTransaction((StateRecordBase*) nativeReference);
            }
        }
    }

    public virtual DirectoryState[] TransactionStates
    {
        get
        {
            unsafe
            {
                // Converted into a fresh DirectoryState array on every access.
                return Module1.DirectoryStatesToArray(Module1.DirectoryRecord_TransactionStates(nativeReference));
            }
        }
    }

    public virtual double Progress
    {
        get
        {
            unsafe
            {
                return Module1.StateRecord_Progress((StateRecordBase*) nativeReference);
            }
        }
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual bool IsInState (DirectoryState state)
    {
        unsafe
        {
            // Directory state checks use the directory-specific native functions on the uncast
            // pointer.
            return Module1.DirectoryRecord_IsInState(nativeReference, state);
        }
    }

    public virtual DirectoryState GetLastStableState ()
    {
        unsafe
        {
            return Module1.DirectoryRecord_GetLastStableState(nativeReference);
        }
    }

    public virtual DirectoryState GetState ()
    {
        unsafe
        {
            return Module1.DirectoryRecord_GetState(nativeReference);
        }
    }

    public virtual void StartAllTransactions ()
    {
        unsafe
        {
            Module1.StateRecord_StartAllTransactions((StateRecordBase*) nativeReference);
        }
    }

    public virtual void StopCurrentTransaction ()
    {
        unsafe
        {
            Module1.StateRecord_StopCurrentTransaction((StateRecordBase*) nativeReference);
        }
    }

    public virtual void StopAllTransactions ()
    {
        unsafe
        {
            Module1.StateRecord_StopAllTransactions((StateRecordBase*) nativeReference);
        }
    }

    public virtual void AddProgressProviderParentToCurrentTransaction (IProgressProvider pp)
    {
        unsafe
        {
            // A non-WProgressProvider argument fails the cast with InvalidCastException before any
            // native call.
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_AddProgressProviderParentToCurrentTransaction((StateRecordBase*) nativeReference, nat);
        }
    }

    public virtual void AddProgressProviderParentToAllTransactions (IProgressProvider pp)
    {
        unsafe
        {
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_AddProgressProviderParentToAllTransactions((StateRecordBase*) nativeReference, nat);
        }
    }

    public virtual void RemoveProgressProviderParentFromCurrentTransaction (IProgressProvider pp)
    {
        unsafe
        {
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_RemoveProgressProviderParentFromCurrentTransaction((StateRecordBase*) nativeReference, nat);
        }
    }

    public virtual void RemoveProgressProviderParentFromAllTransactions (IProgressProvider pp)
    {
        unsafe
        {
            var nat = ((WProgressProvider) pp).real();
            Module1.StateRecord_RemoveProgressProviderParentFromAllTransactions((StateRecordBase*) nativeReference, nat);
        }
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual bool CanCurrentTransactionRun ()
    {
        unsafe
        {
            return Module1.StateRecord_CanCurrentTransactionRun((StateRecordBase*) nativeReference);
        }
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    public virtual bool CanAllTransactionsRun ()
    {
        unsafe
        {
            return Module1.StateRecord_CanAllTransactionsRun((StateRecordBase*) nativeReference);
        }
    }
}

internal unsafe partial class DirectoryStateEventBridge
{
    private TEventDelegate<IStateRecord<DirectoryState, ADirectoryData>> realDelegate;
    /// <summary>
    /// A normal GCHandle on this bridge keeps it alive with no other managed reference, until
    /// destruct frees the handle.
    /// </summary>
    private GCHandle thisHandle;
    private DestructDelegate destructDelegate;
    private CallDelegate callDelegate;

    /// <summary>
    /// Drops the target delegate and releases the self-handle; GCHandle.Free throws on a handle
    /// that is already freed, so this must run at most once.
    /// </summary>
    private void destruct ()
    {
        realDelegate = null;
        thisHandle.Free();
    }

    public DirectoryStateEventBridge (TEventDelegate<IStateRecord<DirectoryState, ADirectoryData>> realDel)
    {
        realDelegate = realDel;
        // The bridge pins itself so that it and the delegate fields below are not collected while
        // they are still in use.
        thisHandle = GCHandle.Alloc(this);
        // The delegates are kept in fields so that they live exactly as long as the bridge.
        destructDelegate = new DestructDelegate(destruct);
        callDelegate = new CallDelegate(call);
    }

    public unsafe delegate void CallDelegate (DirectoryChangeArgs* args);
    public delegate void DestructDelegate ();
}

internal unsafe partial class FileStateEventBridge
{
    private TEventDelegate<IStateRecord<FileState, AFileData>> realDelegate;
    private GCHandle thisHandle;
    private DestructDelegate destructDelegate;
    private CallDelegate callDelegate;

    private void destruct ()
    {
        realDelegate = null;
        thisHandle.Free();
    }

    public FileStateEventBridge (TEventDelegate<IStateRecord<FileState, AFileData>> realDel)
    {
        realDelegate = realDel;
        thisHandle = GCHandle.Alloc(this);
        destructDelegate = new DestructDelegate(destruct);
        callDelegate = new CallDelegate(call);
    }

    public unsafe delegate void CallDelegate (FileChangeArgs* args);
    public delegate void DestructDelegate ();
}

/// <summary>
/// Holds a borrowed pointer to the native membership map, which this class does not free.
/// </summary>
internal class MembershipStateMapBase
{
    public unsafe MembershipStateMapNative* nativeReference;
    public unsafe MembershipStateMapBase (MembershipStateMapNative* obj)
    {
        nativeReference = obj;
    }
}

internal partial class MembershipStateMap :
    MembershipStateMapBase,
    IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorMembershipState, AMemberData>>
{
    /// <summary>
    /// The counts are unsigned, so an empty map reports 0.
    /// </summary>
    public virtual uint Count
    {
        get;
    }

    /// <summary>
    /// Keys are runtime ids, and each value is a shared owner of a membership state record.
    /// </summary>
    public virtual IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<TresorMembershipState, AMemberData>>> Items
    {
        get;
    }
}

internal class InvitationLinkStateMapBase
{
    public unsafe InvitationLinkMapNative* nativeReference;
    public unsafe InvitationLinkStateMapBase (InvitationLinkMapNative* obj)
    {
        nativeReference = obj;
    }
}

internal partial class InvitationLinkStateMap :
    InvitationLinkStateMapBase,
    IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<LinkState, AInvitationLinkData>>
{
    public virtual uint Count
    {
        get;
    }

    public virtual IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AInvitationLinkData>>> Items
    {
        get;
    }
}

internal class EncryptedLinkStateMapBase
{
    public unsafe EncryptedLinkMapNative* nativeReference;
    public unsafe EncryptedLinkStateMapBase (EncryptedLinkMapNative* obj)
    {
        nativeReference = obj;
    }
}

internal partial class EncryptedLinkStateMap :
    EncryptedLinkStateMapBase,
    IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<LinkState, AEncryptedLinkData>>
{
    public virtual uint Count
    {
        get;
    }

    public virtual IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>> Items
    {
        get;
    }
}

internal class LiveLinkStateMapBase
{
    public unsafe LiveLinkMapNative* nativeReference;
    public unsafe LiveLinkStateMapBase (LiveLinkMapNative* obj)
    {
        nativeReference = obj;
    }
}

internal partial class LiveLinkStateMap :
    LiveLinkStateMapBase,
    IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<LinkState, ALiveLinkData>>
{
    public virtual uint Count
    {
        get;
    }

    public virtual IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> Items
    {
        get;
    }
}


}
