/*
 * Wraps native drive-handler and DRM objects, state records and event callbacks so managed callers
 * can use them. Five disposable base classes share one pattern: the constructor nulls the native
 * pointer, InitializeNative allocates a native block with Module1.@new and builds it from the
 * given pointer through a Module1 routine, and Converters.IncrementUnmanagedCount then assigns
 * objNum. Dispose() and the finalizer both reach forceDispose through a Release method that may
 * first save a stack trace, and the lock subclasses override forceDispose to lower a Converters
 * lock counter before the base release. Event bridges keep themselves alive with a GCHandle and
 * keep their call and destruct delegates in fields until destruct runs. State record classes hold
 * a raw native pointer and forward every query and command to Module1.
 */
namespace CoreManagedWrapper
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using std;
    using Garrimex.Util;

    internal partial class KeyValueDoubleEventBridge
    {
        /// <summary>
        /// Managed handler this bridge forwards to; destruct sets it to null so the bridge stops
        /// referencing it.
        /// </summary>
        private DotNetApiInterface.TEventDelegate<KeyValuePair<DotNetApiInterface.IRuntimeId, string>, double> realDelegate;
        /// <summary>
        /// Normal GCHandle on this bridge, allocated in the constructor, so the bridge stays
        /// reachable with no other managed reference; destruct frees it, and GCHandle.Free throws
        /// InvalidOperationException on an already freed handle, so destruct must run at most once.
        /// </summary>
        private GCHandle thisHandle;
        /// <summary>
        /// Kept in a field so the delegate object lives as long as the bridge; a delegate reachable
        /// only from native code could otherwise be collected while still in use.
        /// </summary>
        private unsafe DestructDelegate destructDelegate;
        /// <summary>
        /// Holds the delegate bound to the instance method call; the field keeps it alive for the
        /// same reason as destructDelegate.
        /// </summary>
        private unsafe CallDelegate callDelegate;

        // Methods
        private void destruct()
        {
            // The handler is released before the handle, so once the handle is gone neither the
            // bridge nor the handler is held by it.
            this.realDelegate = null;
            // After Free, the bridge is collectable once nothing else references it; any later
            // call through callDelegate must not happen.
            this.thisHandle.Free();
        }

        /// <summary>
        /// Order matters: the handler is stored first, then the handle is taken, then the two
        /// delegates are created, so a delegate can never run against a bridge with no handler set.
        /// </summary>
        public unsafe KeyValueDoubleEventBridge(DotNetApiInterface.TEventDelegate<KeyValuePair<DotNetApiInterface.IRuntimeId, string>, double> realDel)
        {
            this.realDelegate = realDel;
            // GCHandle.Alloc with no type argument creates a Normal handle, which keeps the object
            // alive but does not pin it in memory.
            GCHandle handle = GCHandle.Alloc(this);
            this.thisHandle = handle;
            // Bound to this instance, so calling it frees this bridge's own handle.
            DestructDelegate delegate2 = new DestructDelegate(this.destruct);
            this.destructDelegate = delegate2;
            // Bound to the instance method call, so invoking it runs call on this bridge.
            CallDelegate delegate3 = new CallDelegate(this.call);
            this.callDelegate = delegate3;
        }

        // Nested Types
        public unsafe delegate void CallDelegate(NativeRuntimeEvent* runtimeEvent, double value);

        /// <summary>
        /// Takes no arguments, matching destruct.
        /// </summary>
        public delegate void DestructDelegate();
    }

    internal partial class AdhocStateEventBridge
    {
        /// <summary>
        /// Handler receiving a runtime-id/string pair and an adhoc state record; cleared by
        /// destruct.
        /// </summary>
        private DotNetApiInterface.TEventDelegate<KeyValuePair<DotNetApiInterface.IRuntimeId, string>, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>> realDelegate;
        /// <summary>
        /// Keeps this bridge reachable until destruct frees it; same single-free rule as
        /// KeyValueDoubleEventBridge.thisHandle.
        /// </summary>
        private GCHandle thisHandle;
        private unsafe DestructDelegate destructDelegate;
        /// <summary>
        /// Stored so the delegate bound to call is not collected while the bridge exists.
        /// </summary>
        private unsafe CallDelegate callDelegate;

        // Methods
        private void destruct()
        {
            // Clears the handler before the handle is released.
            this.realDelegate = null;
            // Freeing makes the bridge eligible for collection once no managed reference remains.
            this.thisHandle.Free();
        }

        /// <summary>
        /// Same construction order as the other bridges: handler, then GCHandle, then the destruct
        /// and call delegates.
        /// </summary>
        public unsafe AdhocStateEventBridge(DotNetApiInterface.TEventDelegate<KeyValuePair<DotNetApiInterface.IRuntimeId, string>, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>> realDel)
        {
            this.realDelegate = realDel;
            // Normal (non-pinning) handle that keeps this instance alive.
            GCHandle handle = GCHandle.Alloc(this);
            this.thisHandle = handle;
            DestructDelegate delegate2 = new DestructDelegate(this.destruct);
            this.destructDelegate = delegate2;
            // The CallDelegate signature takes a native event pointer and a native adhoc record
            // pointer.
            CallDelegate delegate3 = new CallDelegate(this.call);
            this.callDelegate = delegate3;
        }

        // Nested Types
        public unsafe delegate void CallDelegate(NativeRuntimeEvent* runtimeEvent, NativeAdhocStateRecord* record);

        /// <summary>
        /// Parameterless, matching destruct.
        /// </summary>
        public delegate void DestructDelegate();
    }

    public partial class SharedOwnerBase : IDisposable
    {
        // Fields
        protected unsafe NativeDriveStateOwnerHandle* nativeObject;
        /// <summary>
        /// Registration number from Converters.IncrementUnmanagedCount; it stays 0 until the
        /// constructor finishes and is passed to SaveStackTraceToFile on release.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDriveStateOwnerHandle* createFrom)
        {
            // Receives the constructed native object, or null when allocation returned null.
            NativeDriveStateOwnerHandle* fromMBR;
            // Raw block of 0x1c bytes; the finally below passes the same size to delete, so the
            // two values must stay equal.
            NativeDriveStateOwnerHandle* returnValue = (NativeDriveStateOwnerHandle*) Module1.@new(0x1cu);
            // Set true only after a branch finishes; if lcq throws, it stays false, and the
            // finally deletes the raw block before the exception propagates.
            bool flag = false;
            try
            {
                // A null allocation is not an error here: nativeObject ends up null, IsNativeNull
                // returns true, and real throws.
                if (returnValue != null)
                {
                    // Constructs the native object in the fresh block from createFrom; the result
                    // becomes nativeObject.
                    fromMBR = Module1.lcq(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                // Runs only when construction threw, so a block that holds a built object is never
                // deleted here.
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 0x1cu);
                }
            }
            // Assigned only on success; if construction threw, nativeObject keeps the null the
            // constructor set.
            this.nativeObject = fromMBR;
        }

        /// <summary>
        /// The native object is built before registration, so a throwing InitializeNative leaves
        /// objNum at 0 and nothing is registered.
        /// </summary>
        public unsafe SharedOwnerBase(NativeDriveStateOwnerHandle* createFrom)
        {
            // Explicit null first, so a failure inside InitializeNative leaves a null pointer and
            // not an unset one.
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // The result of Converters.nom() is passed here and also gates stack-trace saving in
            // both Release methods.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nom());
        }

        /// <summary>
        /// Returned as a one-byte boolean across the interop boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            // Lets callers test for a missing native object without catching the exception real
            // throws.
            return this.nativeObject == null;
        }

        /// <summary>
        /// Returns the native pointer, or throws NullReferenceException when it is null, so callers
        /// never pass a null handle on.
        /// </summary>
        public unsafe NativeDriveStateOwnerHandle* real()
        {
            NativeDriveStateOwnerHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        /// <summary>
        /// disposing is true from Dispose() and false from the finalizer; the two Release methods
        /// run the same steps, so both paths end in forceDispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Runs only if Dispose() was not called, because Dispose() suppresses finalization.
        /// </summary>
        ~SharedOwnerBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            // Releases first and suppresses finalization only afterwards; if the release throws,
            // the finalizer still runs later.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // Saves a trace only when the Converters.nom() flag is true and saveStackTrace has the
            // Destructor bit; e.g. saveStackTrace equal to Destructor alone with nom() true saves
            // it, and nom() false never does.
            if (Converters.nom() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            // Virtual call, so lock subclasses that override forceDispose run their counter update
            // here.
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            // Same condition as the finalizer path, so a trace is saved however the object is
            // released.
            if (Converters.nom() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    public partial class DriveHandlerConstSharedOwner : SharedOwnerBase, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>>
    {
        // Methods
        public unsafe DriveHandlerConstSharedOwner(NativeDriveStateOwnerHandle* p) : base(p)
        {
        }
    }

    public partial class SharedHandleBase : IDisposable
    {
        // Fields
        protected unsafe NativeDriveSharedHandle* nativeObject;
        /// <summary>
        /// Number returned by IncrementUnmanagedCount for this handle; 0 until construction
        /// completes.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDriveSharedHandle* createFrom)
        {
            NativeDriveSharedHandle* fromMBR;
            // Allocates 0x1c bytes; delete in the finally must receive the same size.
            NativeDriveSharedHandle* returnValue = (NativeDriveSharedHandle*) Module1.@new(0x1cu);
            // Becomes true only when lcr returns or allocation was null; stays false if lcr
            // throws, which triggers the delete below.
            bool flag = false;
            try
            {
                if (returnValue != null)
                {
                    // Builds the shared handle in place from createFrom.
                    fromMBR = Module1.lcr(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 0x1cu);
                }
            }
            // Left null when the constructor's null assignment was the last write, i.e. on a null
            // allocation.
            this.nativeObject = fromMBR;
        }

        public unsafe SharedHandleBase(NativeDriveSharedHandle* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // Registration uses Converters.noo(), the same flag that decides stack-trace saving
            // for this class.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.noo());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }

        /// <summary>
        /// Throws instead of returning null, keeping a null native handle out of native calls.
        /// </summary>
        public unsafe NativeDriveSharedHandle* real()
        {
            NativeDriveSharedHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        ~SharedHandleBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressed after the release so forceDispose is not reached a second time from the
            // finalizer.
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // Trace saving needs both Converters.noo() and the Destructor bit of saveStackTrace.
            if (Converters.noo() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            if (Converters.noo() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    public partial class DriveHandlerSharedOwner : SharedHandleBase, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler>
    {
        // Methods
        public unsafe DriveHandlerSharedOwner(NativeDriveSharedHandle* p) : base(p)
        {
        }
    }

    public partial class LockedObjectBase : IDisposable
    {
        // Fields
        protected unsafe NativeDriveStateLockHandle* nativeObject;
        /// <summary>
        /// Registration number, used to tag a saved stack trace when this lock is released.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDriveStateLockHandle* createFrom)
        {
            NativeDriveStateLockHandle* fromMBR;
            // Lock wrappers allocate 40 bytes, and the matching delete below uses 40 as well.
            NativeDriveStateLockHandle* returnValue = (NativeDriveStateLockHandle*) Module1.@new(40u);
            bool flag = false;
            try
            {
                if (returnValue != null)
                {
                    // Builds the native lock object from createFrom in the new block; if this
                    // throws, the finally deletes the block.
                    fromMBR = Module1.lbz(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 40u);
                }
            }
            // On success it points at the built lock; after a null allocation it is null.
            this.nativeObject = fromMBR;
        }

        public unsafe LockedObjectBase(NativeDriveStateLockHandle* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // Registration is gated by Converters.non(), which also gates trace saving for this
            // class.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.non());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }

        /// <summary>
        /// Throws NullReferenceException when the lock's native pointer is null.
        /// </summary>
        public unsafe NativeDriveStateLockHandle* real()
        {
            NativeDriveStateLockHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        ~LockedObjectBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // A trace is written only when Converters.non() is true and saveStackTrace includes
            // Destructor.
            if (Converters.non() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            if (Converters.non() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    internal partial class DriveHandlerReadLock : LockedObjectBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>>
    {
        /// <summary>
        /// Typed as a const shared owner of the same drive-handler state record this lock exposes.
        /// </summary>
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> owner;

        // Methods
        public override void forceDispose()
        {
            // The read-lock counter is lowered before the base release runs, so it drops even if
            // the base forceDispose throws.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    /// <summary>
    /// Holds a native state record pointer without releasing it; nothing in this class frees it, so
    /// the pointer must stay valid while the wrapper is in use.
    /// </summary>
    internal class StateRecordReference
    {
        // Fields
        public unsafe NativeStateRecordHandle* nativeReference;

        // Methods
        public unsafe StateRecordReference(NativeStateRecordHandle* obj)
        {
            // Stored as given, with no null check; a null record fails only when a member is used.
            this.nativeReference = obj;
        }
    }

    internal partial class DriveHandlerStateRecord : StateRecordReference, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>
    {
        /// <summary>
        /// Each read builds a new WDriveHandlerData over the address 128 bytes past the record
        /// start, so two reads return two distinct wrapper objects.
        /// </summary>
        public virtual unsafe DotNetApiInterface.ADriveHandlerData Data
        {
            get
            {
                DotNetApiInterface.ADriveHandlerData data = new WDriveHandlerData((Garrimex.API.DriveHandlerStates.Data*)((byte*)this.nativeReference + 128));
                return data;
            }
        }

        /// <summary>
        /// Cast to StateRecordBase* because the transaction routines knj through knt are the same
        /// ones DrmStateRecord uses.
        /// </summary>
        public virtual unsafe bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.knj((StateRecordBase*)this.nativeReference);
            }
        }

        public virtual unsafe DotNetApiInterface.Enums.DriveHandlerState[] TransactionStates
        {
            get
            {
                // Two steps: lbk gets the transaction states from the record, and hwi turns them
                // into a managed array, so each read returns a new array.
                DotNetApiInterface.Enums.DriveHandlerState[] stateArray = Module1.hwi(Module1.lbk(this.nativeReference));
                return stateArray;
            }
        }

        public virtual unsafe double Progress
        {
            get
            {
                // Progress is read through the same StateRecordBase routine as in DrmStateRecord.
                return Module1.knk((StateRecordBase*)this.nativeReference);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsInState(DotNetApiInterface.Enums.DriveHandlerState state)
        {
            // Unlike the transaction calls, state queries take the typed record pointer and not
            // the StateRecordBase cast.
            return Module1.lbj(this.nativeReference, state);
        }

        public virtual unsafe DotNetApiInterface.Enums.DriveHandlerState GetLastStableState()
        {
            // Forwards to lbh on the typed record; the value comes straight from the native call.
            return Module1.lbh(this.nativeReference);
        }

        public virtual unsafe DotNetApiInterface.Enums.DriveHandlerState GetState()
        {
            // Forwards to lbi on the typed record and returns its result unchanged.
            return Module1.lbi(this.nativeReference);
        }

        public virtual unsafe void StartAllTransactions()
        {
            // Transaction control goes through StateRecordBase routines shared by every record
            // type here.
            Module1.knl((StateRecordBase*) this.nativeReference);
        }

        public virtual unsafe void StopCurrentTransaction()
        {
            // Acts only on the current transaction, while StopAllTransactions below calls knn for
            // all of them.
            Module1.knm((StateRecordBase*) this.nativeReference);
        }

        public virtual unsafe void StopAllTransactions()
        {
            Module1.knn((StateRecordBase*) this.nativeReference);
        }

        /// <summary>
        /// pp must be a WProgressProvider: another implementation throws InvalidCastException, and
        /// a null pp throws NullReferenceException when real() is called.
        /// </summary>
        public virtual unsafe void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.kno((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        /// <summary>
        /// Same cast rule as the current-transaction variant; this one forwards to knp.
        /// </summary>
        public virtual unsafe void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knp((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        /// <summary>
        /// Forwards to knq with the provider's native pointer; the same WProgressProvider
        /// requirement applies.
        /// </summary>
        public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knq((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        /// <summary>
        /// Forwards to knr; pp must again be a WProgressProvider instance.
        /// </summary>
        public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knr((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanCurrentTransactionRun()
        {
            // Returned as a one-byte boolean, like the other bool members of this class.
            return Module1.kns((StateRecordBase*)this.nativeReference);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanAllTransactionsRun()
        {
            // Covers all transactions, while CanCurrentTransactionRun above checks only the
            // current one.
            return Module1.knt((StateRecordBase*)this.nativeReference);
        }
    }

    public partial class WriteLockedObjectBase : IDisposable
    {
        // Fields
        protected unsafe NativeDriveWriteLockHandle* nativeObject;
        /// <summary>
        /// Set from IncrementUnmanagedCount once the native write lock exists.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDriveWriteLockHandle* createFrom)
        {
            NativeDriveWriteLockHandle* fromMBR;
            // 40-byte block; the size must match the one given to delete in the finally.
            NativeDriveWriteLockHandle* returnValue = (NativeDriveWriteLockHandle*) Module1.@new(40u);
            bool flag = false;
            try
            {
                if (returnValue != null)
                {
                    // Constructs the write lock in place; if lca throws, the flag stays false and
                    // the block is freed.
                    fromMBR = Module1.lca(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 40u);
                }
            }
            this.nativeObject = fromMBR;
        }

        public unsafe WriteLockedObjectBase(NativeDriveWriteLockHandle* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // Registration flag comes from Converters.noq(), which also controls trace saving
            // here.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.noq());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }

        /// <summary>
        /// Guards callers from receiving a null write-lock pointer by throwing.
        /// </summary>
        public unsafe NativeDriveWriteLockHandle* real()
        {
            NativeDriveWriteLockHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        ~WriteLockedObjectBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // Both Converters.noq() and the Destructor bit must be set for a trace to be saved.
            if (Converters.noq() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            if (Converters.noq() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    internal partial class DriveHandlerWriteLock : WriteLockedObjectBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IDriveHandler>
    {
        /// <summary>
        /// Owner typed with both the const and mutable drive-handler interfaces.
        /// </summary>
        private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler> owner;

        // Methods
        public override void forceDispose()
        {
            // The write-lock counter drops before the base release, mirroring the read-lock
            // classes.
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }

    public partial class ReadLockedObjectBase : IDisposable
    {
        // Fields
        protected unsafe NativeDriveReadLockHandle* nativeObject;
        /// <summary>
        /// Registration number for this read lock, passed along when a trace is saved.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDriveReadLockHandle* createFrom)
        {
            NativeDriveReadLockHandle* fromMBR;
            // Same 40-byte size as the other lock wrappers, matched by the delete below.
            NativeDriveReadLockHandle* returnValue = (NativeDriveReadLockHandle*) Module1.@new(40u);
            bool flag = false;
            try
            {
                if (returnValue != null)
                {
                    // lby builds the read lock from createFrom; a throw here leads to delete in
                    // the finally.
                    fromMBR = Module1.lby(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 40u);
                }
            }
            this.nativeObject = fromMBR;
        }

        public unsafe ReadLockedObjectBase(NativeDriveReadLockHandle* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // Uses Converters.nop() both for registration and, in the Release methods, for trace
            // saving.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nop());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }

        /// <summary>
        /// Throws when the read-lock pointer is null instead of returning it.
        /// </summary>
        public unsafe NativeDriveReadLockHandle* real()
        {
            NativeDriveReadLockHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        ~ReadLockedObjectBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // A trace is saved only if Converters.nop() is true and Destructor is set in
            // saveStackTrace.
            if (Converters.nop() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            if (Converters.nop() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    internal partial class DriveHandlerReadOnlyLock : ReadLockedObjectBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstDriveHandler>
    {
        /// <summary>
        /// Const owner typed on the read-only drive-handler interface.
        /// </summary>
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDriveHandler> owner;

        // Methods
        public override void forceDispose()
        {
            // Shares the read-lock counter with DriveHandlerReadLock and DrmReadLock, and lowers
            // it before the base release.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    internal partial class DriveHandlerStateRecordEventBridge
    {
        /// <summary>
        /// Handler that receives a drive-handler state record; cleared when destruct runs.
        /// </summary>
        private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> realDelegate;
        /// <summary>
        /// Keeps the bridge reachable until destruct frees it; it must be freed only once.
        /// </summary>
        private GCHandle thisHandle;
        private unsafe DestructDelegate destructDelegate;
        /// <summary>
        /// Field reference keeps the delegate bound to call alive for as long as the bridge exists.
        /// </summary>
        private unsafe CallDelegate callDelegate;

        // Methods
        private void destruct()
        {
            // Handler cleared first, then the handle.
            this.realDelegate = null;
            this.thisHandle.Free();
        }

        /// <summary>
        /// Same construction order as the other bridges; the CallDelegate here receives only a
        /// native record pointer.
        /// </summary>
        public unsafe DriveHandlerStateRecordEventBridge(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> realDel)
        {
            this.realDelegate = realDel;
            // Non-pinning handle; the object may move in memory but will not be collected.
            GCHandle handle = GCHandle.Alloc(this);
            this.thisHandle = handle;
            DestructDelegate delegate2 = new DestructDelegate(this.destruct);
            this.destructDelegate = delegate2;
            CallDelegate delegate3 = new CallDelegate(this.call);
            this.callDelegate = delegate3;
        }

        // Nested Types
        public unsafe delegate void CallDelegate(NativeStateRecordHandle* record);

        /// <summary>
        /// Parameterless, matching destruct.
        /// </summary>
        public delegate void DestructDelegate();
    }

    internal partial class VoidEventBridge
    {
        /// <summary>
        /// Parameterless managed handler; set to null by destruct.
        /// </summary>
        private DotNetApiInterface.VoidDelegate realDelegate;
        /// <summary>
        /// Keeps the bridge reachable; destruct frees it once.
        /// </summary>
        private GCHandle thisHandle;
        private unsafe DestructDelegate destructDelegate;
        /// <summary>
        /// Held in a field so the delegate bound to call outlives any native reference to it.
        /// </summary>
        private unsafe CallDelegate callDelegate;

        // Methods
        private void destruct()
        {
            // Drops the handler reference before freeing the handle.
            this.realDelegate = null;
            this.thisHandle.Free();
        }

        /// <summary>
        /// Same order as the other bridges: handler, GCHandle, then both delegates.
        /// </summary>
        public unsafe VoidEventBridge(DotNetApiInterface.VoidDelegate realDel)
        {
            this.realDelegate = realDel;
            // Normal GCHandle on this instance, not pinned.
            GCHandle handle = GCHandle.Alloc(this);
            this.thisHandle = handle;
            DestructDelegate delegate2 = new DestructDelegate(this.destruct);
            this.destructDelegate = delegate2;
            CallDelegate delegate3 = new CallDelegate(this.call);
            this.callDelegate = delegate3;
        }

        // Nested Types
        public delegate void CallDelegate();

        /// <summary>
        /// Same shape as the call delegate above, since neither takes arguments.
        /// </summary>
        public delegate void DestructDelegate();
    }

    public partial class DrmSharedOwnerBase : IDisposable
    {
        // Fields
        protected unsafe NativeDrmSharedHandle* nativeObject;
        /// <summary>
        /// Number from IncrementUnmanagedCount for this DRM handle; 0 until the constructor
        /// completes.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDrmSharedHandle* createFrom)
        {
            NativeDrmSharedHandle* fromMBR;
            // 0x1c-byte block, the same size the drive-handler shared wrappers use; delete below
            // receives the same size.
            NativeDrmSharedHandle* returnValue = (NativeDrmSharedHandle*) Module1.@new(0x1cu);
            bool flag = false;
            try
            {
                if (returnValue != null)
                {
                    // ldt builds the DRM shared handle from createFrom; on a throw the finally
                    // frees the block.
                    fromMBR = Module1.ldt(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 0x1cu);
                }
            }
            this.nativeObject = fromMBR;
        }

        public unsafe DrmSharedOwnerBase(NativeDrmSharedHandle* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // Converters.nor() is passed to registration and also gates trace saving on release.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nor());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }

        /// <summary>
        /// Throws NullReferenceException rather than hand out a null DRM handle.
        /// </summary>
        public unsafe NativeDrmSharedHandle* real()
        {
            NativeDrmSharedHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        ~DrmSharedOwnerBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // A trace is saved only when Converters.nor() is true and saveStackTrace contains
            // Destructor.
            if (Converters.nor() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            if (Converters.nor() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    public partial class DrmConstSharedOwner : DrmSharedOwnerBase, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>>
    {
        // Methods
        public unsafe DrmConstSharedOwner(NativeDrmSharedHandle* p) : base(p)
        {
        }
    }

    public partial class DrmLockedObjectBase : IDisposable
    {
        // Fields
        protected unsafe NativeDrmStateLockHandle* nativeObject;
        /// <summary>
        /// Registration number for this DRM lock, used when saving a stack trace on release.
        /// </summary>
        protected long objNum;

        // Methods
        protected unsafe void InitializeNative(NativeDrmStateLockHandle* createFrom)
        {
            NativeDrmStateLockHandle* fromMBR;
            // 40 bytes, matching the delete size in the finally.
            NativeDrmStateLockHandle* returnValue = (NativeDrmStateLockHandle*) Module1.@new(40u);
            bool flag = false;
            try
            {
                if (returnValue != null)
                {
                    // ldw constructs the DRM state lock in place; the flag guards the cleanup if
                    // it throws.
                    fromMBR = Module1.ldw(returnValue, createFrom);
                    flag = true;
                }
                else
                {
                    fromMBR = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) returnValue, 40u);
                }
            }
            this.nativeObject = fromMBR;
        }

        public unsafe DrmLockedObjectBase(NativeDrmStateLockHandle* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.InitializeNative(createFrom);
            // Uses Converters.nos() for registration and for the trace check in the Release
            // methods.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nos());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNativeNull()
        {
            return this.nativeObject == null;
        }

        /// <summary>
        /// Throws when the DRM lock pointer is null.
        /// </summary>
        public unsafe NativeDrmStateLockHandle* real()
        {
            NativeDrmStateLockHandle* returnValue = this.nativeObject;
            if (returnValue == null)
            {
                throw new NullReferenceException();
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseFromDispose();
            }
            else
            {
                this.ReleaseFromFinalizer();
            }
        }

        ~DrmLockedObjectBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseFromFinalizer()
        {
            // Needs Converters.nos() true and the Destructor bit set before saving a trace.
            if (Converters.nos() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseFromDispose()
        {
            if (Converters.nos() && Converters.saveStackTrace.HasFlag((Enum) DotNetApiInterface.StackTraceInterest.Destructor))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }
    }

    internal partial class DrmReadLock : DrmLockedObjectBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>>
    {
        /// <summary>
        /// Const shared owner typed on the DRM state record.
        /// </summary>
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> owner;

        // Methods
        public override void forceDispose()
        {
            // Uses the same read-lock counter as the drive-handler read locks, lowered before the
            // base release.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    /// <summary>
    /// Holds a DRM state record pointer without freeing it; the pointer must remain valid while the
    /// wrapper is used.
    /// </summary>
    internal class DrmStateRecordReference
    {
        // Fields
        public unsafe NativeDrmStateRecordHandle* nativeReference;

        // Methods
        public unsafe DrmStateRecordReference(NativeDrmStateRecordHandle* obj)
        {
            // No null check; a null pointer surfaces only when a member forwards it.
            this.nativeReference = obj;
        }
    }

    internal partial class DrmStateRecord : DrmStateRecordReference, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>
    {
        /// <summary>
        /// Each read wraps the address 128 bytes past the record start in a new WDrmData.
        /// </summary>
        public virtual unsafe DotNetApiInterface.ADrmData Data
        {
            get
            {
                DotNetApiInterface.ADrmData data = new WDrmData((Garrimex.API.DrmStates.Data*)((byte*)this.nativeReference + 128));
                return data;
            }
        }

        /// <summary>
        /// Uses the same StateRecordBase routine as DriveHandlerStateRecord, through a pointer
        /// cast.
        /// </summary>
        public virtual unsafe bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.knj((StateRecordBase*)this.nativeReference);
            }
        }

        public virtual unsafe DotNetApiInterface.Enums.DrmState[] TransactionStates
        {
            get
            {
                // ldj gets the record's transaction states and hzm converts them to a new managed
                // DrmState array on each read.
                DotNetApiInterface.Enums.DrmState[] stateArray = Module1.hzm(Module1.ldj(this.nativeReference));
                return stateArray;
            }
        }

        public virtual unsafe double Progress
        {
            get
            {
                // Shared with DriveHandlerStateRecord through the StateRecordBase cast.
                return Module1.knk((StateRecordBase*)this.nativeReference);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsInState(DotNetApiInterface.Enums.DrmState state)
        {
            // Typed DRM routine, unlike the transaction members, which use the shared base
            // routines.
            return Module1.ldi(this.nativeReference, state);
        }

        public virtual unsafe DotNetApiInterface.Enums.DrmState GetLastStableState()
        {
            // Forwards to ldg on the typed record pointer and returns its result unchanged.
            return Module1.ldg(this.nativeReference);
        }

        public virtual unsafe DotNetApiInterface.Enums.DrmState GetState()
        {
            // Forwards to ldh on the typed record pointer.
            return Module1.ldh(this.nativeReference);
        }

        public virtual unsafe void StartAllTransactions()
        {
            // Shared base routine knl, the same one the drive-handler record calls.
            Module1.knl((StateRecordBase*) this.nativeReference);
        }

        public virtual unsafe void StopCurrentTransaction()
        {
            // Current-transaction variant; StopAllTransactions below uses knn.
            Module1.knm((StateRecordBase*) this.nativeReference);
        }

        public virtual unsafe void StopAllTransactions()
        {
            Module1.knn((StateRecordBase*) this.nativeReference);
        }

        public virtual unsafe void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // pp must be a WProgressProvider; another type throws InvalidCastException, and null
            // throws NullReferenceException at real().
            Module1.kno((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        public virtual unsafe void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            // Same cast requirement; forwards to knp for all transactions.
            Module1.knp((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // Forwards to knq; pp must be a WProgressProvider.
            Module1.knq((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            // Forwards to knr with the provider's native pointer.
            Module1.knr((StateRecordBase*) this.nativeReference, ((WProgressProvider) pp).real());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanCurrentTransactionRun()
        {
            // Returned as a one-byte boolean, answering for the current transaction only.
            return Module1.kns((StateRecordBase*)this.nativeReference);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanAllTransactionsRun()
        {
            // Answers for all transactions through the shared knt routine.
            return Module1.knt((StateRecordBase*)this.nativeReference);
        }
    }
}
