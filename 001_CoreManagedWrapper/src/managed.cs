/*
 * Wraps native objects for managed callers. Eight disposable base classes each allocate a
 * fixed-size native block, construct a native object in it from the pointer passed to their
 * constructor, and register the wrapper with Converters to get an object number. Disposal takes
 * the same path whether Dispose() or the finalizer starts it: save a stack trace for that number
 * when Converters allows it, then call forceDispose, which three locked-object wrappers override
 * to first lower a Converters-wide read-lock or write-lock count. The NativeRef classes hold a
 * native pointer they do not allocate, and StateRecordWrapper forwards its members through such a
 * pointer to Module1 functions. WRecentsWallData, WActivityChangestamps and WFileVersion copy
 * native struct fields at fixed byte offsets into managed objects, and ProgressCallbackHolder
 * keeps itself alive through a GCHandle until its destruct method frees it.
 */
using Enums = DotNetApiInterface.Enums;
using DotNetApiInterface;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper
{
    public partial class NativeObjectBase2 : IDisposable
    {
        /// <summary>
        /// Result of the native construction call in CreateNative. It stays null when the allocator
        /// returned null or when construction threw.
        /// </summary>
        protected unsafe Garrimex.Util.anp* nativeObject;
        /// <summary>
        /// Number returned by Converters.IncrementUnmanagedCount. It is 0 until the constructor
        /// finishes and is the key passed to SaveStackTraceToFile on disposal.
        /// </summary>
        protected long objNum;
        /// <summary>
        /// Returns false only when the pointer is set and Module1.lke(pointer, 0) returns false. A
        /// wrapper with a non-null pointer therefore still counts as null whenever lke reports
        /// true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            if (nativeObject != null && !Module1.lke((Garrimex.Util.aob*)nativeObject, 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Throws NullReferenceException in exactly the cases where IsNull returns true, so a
        /// caller gets either a pointer that passed that check or an exception.
        /// </summary>
        public unsafe Garrimex.Util.anp* GetNative()
        {
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
        /// <summary>
        /// Runs on the finalizer thread. Its steps match DisposeManaged, so the native release does
        /// not depend on how disposal began.
        /// </summary>
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // A trace is written only when Converters.npk() is true and saveStackTrace includes
            // Destructor. If saveStackTrace holds Destructor plus other bits, HasFlag is true. If
            // Destructor is missing, nothing is saved even when npk() is true.
            if (Converters.npk())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            // Runs whether or not a trace was saved, so tracing settings never block the release.
            forceDispose();
        }
        /// <summary>
        /// Reached from the public Dispose(); the steps are the same as on the finalizer path.
        /// </summary>
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npk())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        /// <summary>
        /// disposing is true for an explicit Dispose() call and false for the finalizer. Both
        /// branches end in forceDispose, so an override must call this base method to keep the
        /// release.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            // If this throws, SuppressFinalize below is skipped and the finalizer will still run
            // the release later.
            Dispose(disposing: true);
            // Stops the finalizer from repeating the release after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
        ~NativeObjectBase2()
        {
            // The runtime also finalizes an instance whose constructor threw. In that case the
            // constructor's resets leave nativeObject null and objNum 0.
            Dispose(disposing: false);
        }
        /// <summary>
        /// Allocates an 8-byte block with Module1.@new, builds the native object in it with
        /// Module1.mxm from createFrom, and keeps the result. The size given to delete in the
        /// finally must stay equal to the size given to new.
        /// </summary>
        protected unsafe void CreateNative(Garrimex.Util.anp* createFrom)
        {
            Garrimex.Util.anp* ptr = (Garrimex.Util.anp*)Module1.@new(8u);
            bool constructed = false;
            Garrimex.Util.anp* created;
            try
            {
                // When @new returns null, construction is skipped and created stays null, so
                // IsNull reports true afterwards.
                created = ptr != null ? Module1.mxm(ptr, createFrom) : null;
                // Set only after mxm returns. If mxm throws, the finally frees the block and the
                // exception propagates with nativeObject still null.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 8u);
                }
            }
            // Assigned after the try, so a failed construction never leaves a pointer to freed
            // memory in the field.
            nativeObject = created;
        }
        public unsafe NativeObjectBase2(Garrimex.Util.anp* createFrom)
        {
            // Reset before CreateNative, so a throw leaves the finalizer seeing a null pointer and
            // number 0.
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            // Registration happens only after the native object is built. Converters.npk(), the
            // same call that gates trace saving on disposal, is passed as the second argument.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npk());
        }
    }
    internal partial class PolicySentinelBridge : NativeObjectBase2, ITransactionBridge<IConstPolicySentinel, IPolicySentinel>
    {
        /// <summary>
        /// The base constructor hands p to the native construction call and stores that call's
        /// result, not p.
        /// </summary>
        public unsafe PolicySentinelBridge(Garrimex.Util.anp* p)
            : base(p)
        {
        }
    }
    public partial class NativeHandleBase : IDisposable
    {
        /// <summary>
        /// Same lifecycle as NativeObjectBase2 with a different native type. The block is 28 bytes,
        /// it is built by Module1.lkh, and tracing is gated by Converters.npl().
        /// </summary>
        protected unsafe Garrimex.Util.anq* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            // Unlike NativeObjectBase2, only the pointer itself is tested; Module1 is not asked.
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.anq* GetNative()
        {
            // The field is read once into a local, so the returned value is the one that was
            // checked.
            Garrimex.Util.anq* result = nativeObject;
            if (result == null)
            {
                throw new NullReferenceException();
            }
            return result;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // Gated by npl() rather than npk(), matching the flag given to IncrementUnmanagedCount
            // in this class's constructor.
            if (Converters.npl())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npl())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeHandleBase()
        {
            Dispose(disposing: false);
        }
        /// <summary>
        /// Uses a 28-byte block for both new and delete; construction with lkh follows the same
        /// free-on-throw rule as the other CreateNative methods.
        /// </summary>
        protected unsafe void CreateNative(Garrimex.Util.anq* createFrom)
        {
            Garrimex.Util.anq* ptr = (Garrimex.Util.anq*)Module1.@new(28u);
            bool constructed = false;
            Garrimex.Util.anq* created;
            try
            {
                created = ptr != null ? Module1.lkh(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 28u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeHandleBase(Garrimex.Util.anq* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npl());
        }
    }
    public partial class ConstSharedOwnerWrapper : NativeHandleBase, IConstSharedOwner<IStateRecord<Enums.PolicyState, APolicySentinelData>>
    {
        /// <summary>
        /// p is passed to the native construction call in NativeHandleBase; the wrapper owns the
        /// object that call returns.
        /// </summary>
        public unsafe ConstSharedOwnerWrapper(Garrimex.Util.anq* p)
            : base(p)
        {
        }
    }
    public partial class NativeSharedHandle : IDisposable
    {
        /// <summary>
        /// Follows the NativeHandleBase pattern: 28-byte block built by Module1.lki, pointer-only
        /// null test, tracing gated by Converters.npn().
        /// </summary>
        protected unsafe Garrimex.Util.anr* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.anr* GetNative()
        {
            Garrimex.Util.anr* result = nativeObject;
            if (result == null)
            {
                throw new NullReferenceException();
            }
            return result;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // npn() here must stay the same call that the constructor passes to
            // IncrementUnmanagedCount.
            if (Converters.npn())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npn())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeSharedHandle()
        {
            Dispose(disposing: false);
        }
        protected unsafe void CreateNative(Garrimex.Util.anr* createFrom)
        {
            // The 28 here and in the delete below must match.
            Garrimex.Util.anr* ptr = (Garrimex.Util.anr*)Module1.@new(28u);
            bool constructed = false;
            Garrimex.Util.anr* created;
            try
            {
                created = ptr != null ? Module1.lki(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 28u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeSharedHandle(Garrimex.Util.anr* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npn());
        }
    }
    public partial class SharedOwnerWrapper : NativeSharedHandle, ISharedOwner<IConstPolicySentinel, IPolicySentinel>
    {
        /// <summary>
        /// p is handed to the native construction call and is not stored by this class.
        /// </summary>
        public unsafe SharedOwnerWrapper(Garrimex.Util.anr* p)
            : base(p)
        {
        }
    }
    public partial class NativeLockedHandle : IDisposable
    {
        /// <summary>
        /// Follows the same pattern with a 40-byte block built by Module1.ljy, tracing gated by
        /// Converters.npm().
        /// </summary>
        protected unsafe Garrimex.Util.ans* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.ans* GetNative()
        {
            Garrimex.Util.ans* result = nativeObject;
            if (result == null)
            {
                throw new NullReferenceException();
            }
            return result;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npm())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npm())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeLockedHandle()
        {
            Dispose(disposing: false);
        }
        protected unsafe void CreateNative(Garrimex.Util.ans* createFrom)
        {
            // A 40-byte block; keep the size in the delete below equal.
            Garrimex.Util.ans* ptr = (Garrimex.Util.ans*)Module1.@new(40u);
            bool constructed = false;
            Garrimex.Util.ans* created;
            try
            {
                created = ptr != null ? Module1.ljy(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 40u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeLockedHandle(Garrimex.Util.ans* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npm());
        }
    }
    internal partial class LockedStateRecordWrapper : NativeLockedHandle, ILockedObject<IStateRecord<Enums.PolicyState, APolicySentinelData>>
    {
        /// <summary>
        /// Typed as the const shared owner of a state record.
        /// </summary>
        private IConstSharedOwner<IStateRecord<Enums.PolicyState, APolicySentinelData>> owner;
        /// <summary>
        /// Lowers the Converters read-lock count before the base release. Both Dispose paths reach
        /// this, so the count drops on explicit and finalizer disposal alike. Each call lowers it
        /// once, so disposing the same wrapper twice lowers it twice.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
    /// <summary>
    /// Stores the pointer as given: no allocation, no null check, no disposal. The native record
    /// must stay valid for as long as members dereference it.
    /// </summary>
    internal class StateRecordNativeRef
    {
        public unsafe Garrimex.Util.ant* nativeReference;
        public unsafe StateRecordNativeRef(Garrimex.Util.ant* obj)
        {
            nativeReference = obj;
        }
    }
    internal partial class StateRecordWrapper : StateRecordNativeRef, IStateRecord<Enums.PolicyState, APolicySentinelData>
    {
        public virtual unsafe APolicySentinelData Data
        {
            get
            {
                // The Data struct is read at byte offset 128 inside the native record, which must
                // match the native layout. Each get builds a new WPolicySentinelData, so two reads
                // return two distinct objects.
                Garrimex.API.PolicyStates.Data* data = (Garrimex.API.PolicyStates.Data*)((byte*)nativeReference + 128);
                return new WPolicySentinelData(data);
            }
        }
        public virtual unsafe bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The cast reinterprets the same address as a StateRecordBase* with no offset
                // applied. The members below use the same cast.
                return Module1.knj((Garrimex.Util.StateRecordBase*)nativeReference);
            }
        }
        public virtual unsafe Enums.PolicyState[] TransactionStates
        {
            get
            {
                // Module1.ljn reads from the record, and Module1.ieh turns its result into the
                // returned array.
                return Module1.ieh(Module1.ljn(nativeReference));
            }
        }
        public virtual unsafe double Progress
        {
            get
            {
                return Module1.knk((Garrimex.Util.StateRecordBase*)nativeReference);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsInState(Enums.PolicyState state)
        {
            // IsInState, GetLastStableState and GetState pass nativeReference without the
            // StateRecordBase cast, unlike the transaction members.
            return Module1.ljm(nativeReference, state);
        }
        public virtual unsafe Enums.PolicyState GetLastStableState()
        {
            return Module1.ljk(nativeReference);
        }
        public virtual unsafe Enums.PolicyState GetState()
        {
            return Module1.ljl(nativeReference);
        }
        public virtual unsafe void StartAllTransactions()
        {
            // Start and stop calls return nothing; any state change is visible only through the
            // getters above.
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
            // InvalidCastException, and a null pp throws NullReferenceException at real(). The
            // three methods below share this rule.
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
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanCurrentTransactionRun()
        {
            // Both Can...Run checks forward to Module1 through the StateRecordBase cast and return
            // its byte-marshalled bool.
            return Module1.kns((Garrimex.Util.StateRecordBase*)nativeReference);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanAllTransactionsRun()
        {
            return Module1.knt((Garrimex.Util.StateRecordBase*)nativeReference);
        }
    }
    public partial class NativeWriteLockHandle : IDisposable
    {
        /// <summary>
        /// Follows the same pattern with a 40-byte block built by Module1.ljz, tracing gated by
        /// Converters.npp().
        /// </summary>
        protected unsafe Garrimex.Util.anu* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.anu* GetNative()
        {
            Garrimex.Util.anu* result = nativeObject;
            if (result == null)
            {
                throw new NullReferenceException();
            }
            return result;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // npp() must stay the same call that the constructor passes to
            // IncrementUnmanagedCount.
            if (Converters.npp())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npp())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeWriteLockHandle()
        {
            Dispose(disposing: false);
        }
        protected unsafe void CreateNative(Garrimex.Util.anu* createFrom)
        {
            // Keep this 40 equal to the size given to delete in the finally.
            Garrimex.Util.anu* ptr = (Garrimex.Util.anu*)Module1.@new(40u);
            bool constructed = false;
            Garrimex.Util.anu* created;
            try
            {
                created = ptr != null ? Module1.ljz(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 40u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeWriteLockHandle(Garrimex.Util.anu* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npp());
        }
    }
    internal partial class LockedPolicySentinelWrapper : NativeWriteLockHandle, ILockedObject<IPolicySentinel>
    {
        /// <summary>
        /// Typed as the shared owner of a policy sentinel, the write-side counterpart of the
        /// read-lock wrappers' owner fields.
        /// </summary>
        private ISharedOwner<IConstPolicySentinel, IPolicySentinel> owner;
        public override void forceDispose()
        {
            // Lowers the write-lock count, not the read-lock count, before the base release; this
            // runs once per forceDispose call.
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }
    public partial class NativeReadLockHandle : IDisposable
    {
        /// <summary>
        /// Follows the same pattern with a 40-byte block built by Module1.ljx, tracing gated by
        /// Converters.npo().
        /// </summary>
        protected unsafe Garrimex.Util.anv* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.anv* GetNative()
        {
            Garrimex.Util.anv* result = nativeObject;
            if (result == null)
            {
                throw new NullReferenceException();
            }
            return result;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // npo() matches the flag this class's constructor passes to IncrementUnmanagedCount.
            if (Converters.npo())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npo())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeReadLockHandle()
        {
            Dispose(disposing: false);
        }
        protected unsafe void CreateNative(Garrimex.Util.anv* createFrom)
        {
            // The 40-byte size must agree with the delete below.
            Garrimex.Util.anv* ptr = (Garrimex.Util.anv*)Module1.@new(40u);
            bool constructed = false;
            Garrimex.Util.anv* created;
            try
            {
                created = ptr != null ? Module1.ljx(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 40u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeReadLockHandle(Garrimex.Util.anv* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npo());
        }
    }
    internal partial class LockedConstPolicySentinelWrapper : NativeReadLockHandle, ILockedObject<IConstPolicySentinel>
    {
        private IConstSharedOwner<IConstPolicySentinel> owner;
        public override void forceDispose()
        {
            // Lowers the read-lock count, like LockedStateRecordWrapper, before handing off to the
            // base release.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
    internal partial class ProgressCallbackHolder
    {
        /// <summary>
        /// Set in the constructor and cleared by destruct.
        /// </summary>
        private TEventDelegate<IStateRecord<Enums.PolicyState, APolicySentinelData>> realDelegate;
        /// <summary>
        /// A normal GCHandle to this holder. While allocated it keeps the holder reachable, and
        /// with it both delegate fields, even when nothing else references the holder.
        /// </summary>
        private GCHandle thisHandle;
        private DestructDelegate destructDelegate;
        private CallDelegate callDelegate;
        /// <summary>
        /// Clears the delegate first, then frees the handle, after which the holder can be
        /// collected. GCHandle.Free throws InvalidOperationException on a handle that was already
        /// freed, so this must run at most once.
        /// </summary>
        private void destruct()
        {
            realDelegate = null;
            thisHandle.Free();
        }
        public unsafe delegate void CallDelegate(Garrimex.Util.ant* record);
        public delegate void DestructDelegate();
        public unsafe ProgressCallbackHolder(TEventDelegate<IStateRecord<Enums.PolicyState, APolicySentinelData>> realDel)
        {
            realDelegate = realDel;
            // Allocated during construction, so every holder stays reachable from the moment it is
            // created until destruct runs.
            GCHandle thisHandle = GCHandle.Alloc(this);
            this.thisHandle = thisHandle;
            // Both delegates are created once and kept in fields, so the same delegate instances
            // live exactly as long as the holder.
            destructDelegate = destruct;
            callDelegate = call;
        }
    }
    /// <summary>
    /// Borrows the pointer without allocating, checking or freeing it.
    /// </summary>
    internal class RecentChangesNativeRef
    {
        public unsafe Garrimex.API.ARecentChanges* nativeReference;
        public unsafe RecentChangesNativeRef(Garrimex.API.ARecentChanges* obj)
        {
            nativeReference = obj;
        }
    }
    internal class WRecentsWallData : ARecentsWallData
    {
        public unsafe WRecentsWallData(Garrimex.API.RecentsWallStates.Data* data)
        {
            // Offset 0 holds one byte, cast straight to the enum. A byte value with no named
            // member still converts without error.
            this.LoadState = (Enums.RecentsWallLoadState)(*(byte*)data);
            // A 4-byte unsigned value at offset 4; bytes 1 to 3 are skipped.
            this.UnseenGroupCount = *(uint*)((byte*)data + 4);
            // The value at offset 8 is reinterpreted as std.arc* and converted by Module1.ifu into
            // the ExcludedActions value.
            this.ExcludedActions = Module1.ifu((std.arc*)((byte*)data + 8));
        }
    }
    /// <summary>
    /// Like RecentChangesNativeRef, it stores the wall pointer as given and does not manage its
    /// lifetime.
    /// </summary>
    internal class RecentsWallNativeRef
    {
        public unsafe Garrimex.API.ARecentsWall* nativeReference;
        public unsafe RecentsWallNativeRef(Garrimex.API.ARecentsWall* obj)
        {
            nativeReference = obj;
        }
    }
    public partial class NativeAccessHandle : IDisposable
    {
        /// <summary>
        /// Follows the NativeObjectBase2 pattern with an 8-byte block built by Module1.mmo and
        /// tracing gated by Converters.npr(). Its IsNull also asks Module1.lnz.
        /// </summary>
        protected unsafe Garrimex.Util.aqm* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            // True when the pointer is null or Module1.lnz(pointer, 0) returns true, so a set
            // pointer can still count as null.
            if (nativeObject != null && !Module1.lnz((Garrimex.Util.ard*)nativeObject, 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public unsafe Garrimex.Util.aqm* GetNative()
        {
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // npr() matches the flag given to IncrementUnmanagedCount in the constructor.
            if (Converters.npr())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npr())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeAccessHandle()
        {
            Dispose(disposing: false);
        }
        protected unsafe void CreateNative(Garrimex.Util.aqm* createFrom)
        {
            // An 8-byte block, as in NativeObjectBase2; delete below uses the same size.
            Garrimex.Util.aqm* ptr = (Garrimex.Util.aqm*)Module1.@new(8u);
            bool constructed = false;
            Garrimex.Util.aqm* created;
            try
            {
                created = ptr != null ? Module1.mmo(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 8u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeAccessHandle(Garrimex.Util.aqm* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npr());
        }
    }
    internal partial class RecentsWallTransactionBridge : NativeAccessHandle, ITransactionBridge<IConstRecentsWall, IRecentsWall>
    {
        /// <summary>
        /// p is handed to the native construction call in NativeAccessHandle.
        /// </summary>
        public unsafe RecentsWallTransactionBridge(Garrimex.Util.aqm* p)
            : base(p)
        {
        }
    }
    internal class WActivityChangestamps : AActivityChangestamps
    {
        public unsafe WActivityChangestamps(Garrimex.API.AActivityChangestamps* createFrom)
        {
            // Five consecutive 8-byte values at offsets 0, 8, 16, 24 and 32, so the native struct
            // must be at least 40 bytes.
            base.FileChangestamp = *(long*)createFrom;
            base.PermissionChangestamp = *(long*)((byte*)createFrom + 8);
            base.EncryptedLinkChangestamp = *(long*)((byte*)createFrom + 16);
            base.InvitationLinkChangestamp = *(long*)((byte*)createFrom + 24);
            base.LiveLinkChangestamp = *(long*)((byte*)createFrom + 32);
        }
    }
    internal class WFileVersion : AFileVersion
    {
        public unsafe WFileVersion(Garrimex.API.AFileVersion* data)
        {
            // Layout read here: action byte at 0, string at 4, DateTime at 16, changestamp at 24,
            // version at 32, source file id at 40.
            this.Action = (Enums.ActivityAction)(*(byte*)data);
            // Module1.kzj takes the case-insensitive string at offset 4, and ReadCppString turns
            // its result into a managed string.
            string modifierUserEmail = Module1.ReadCppString(Module1.kzj((Garrimex.Util.CaseInsensitiveString*)((byte*)data + 4)));
            base.ModifierUserEmail = modifierUserEmail;
            // Module1.gzw converts the native DateTime at offset 16.
            DateTime timestamp = Module1.gzw((Garrimex.Util.DateTime*)((byte*)data + 16));
            base.Timestamp = timestamp;
            base.Changestamp = *(long*)((byte*)data + 24);
            // The signed 8-byte value is reinterpreted as unsigned; in the default unchecked
            // context -1 becomes 18446744073709551615.
            base.Version = (ulong)(*(long*)((byte*)data + 32));
            // Offset 40 is read directly as a std.fp* string, without the kzj step used at offset
            // 4.
            string sourceFileId = Module1.ReadCppString((std.fp*)((byte*)data + 40));
            base.SourceFileId = sourceFileId;
        }
    }
    internal class WActivityWallData : AActivityWallData
    {
        public unsafe WActivityWallData(Garrimex.API.ActivityWallStates.Data* data)
        {
        }
    }
    /// <summary>
    /// Stores the wall pointer as given; this class allocates and frees nothing.
    /// </summary>
    internal class ActivityWallNativeRef
    {
        public unsafe Garrimex.API.AActivityWall* nativeReference;
        public unsafe ActivityWallNativeRef(Garrimex.API.AActivityWall* obj)
        {
            nativeReference = obj;
        }
    }
    public partial class NativeActivityHandle : IDisposable
    {
        /// <summary>
        /// Follows the NativeObjectBase2 pattern with an 8-byte block built by Module1.mix and
        /// tracing gated by Converters.npq(). IsNull also asks Module1.lny.
        /// </summary>
        protected unsafe Garrimex.Util.aqn* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            // Reports not-null only when the pointer is set and Module1.lny(pointer, 0) returns
            // false.
            if (nativeObject != null && !Module1.lny((Garrimex.Util.arm*)nativeObject, 0))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public unsafe Garrimex.Util.aqn* GetNative()
        {
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
        private void DisposeFromFinalizer()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            // npq() must stay the same call the constructor passes to IncrementUnmanagedCount.
            if (Converters.npq())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        private void DisposeManaged()
        {
            StackTraceInterest interests = Converters.saveStackTrace;
            StackTraceInterest interests2 = StackTraceInterest.Destructor;
            if (Converters.npq())
            {
                if (interests.HasFlag(interests2))
                {
                    Converters.SaveStackTraceToFile(objNum);
                }
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeFromFinalizer();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        ~NativeActivityHandle()
        {
            Dispose(disposing: false);
        }
        protected unsafe void CreateNative(Garrimex.Util.aqn* createFrom)
        {
            // The 8 here and in the delete below must match.
            Garrimex.Util.aqn* ptr = (Garrimex.Util.aqn*)Module1.@new(8u);
            bool constructed = false;
            Garrimex.Util.aqn* created;
            try
            {
                created = ptr != null ? Module1.mix(ptr, createFrom) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr, 8u);
                }
            }
            nativeObject = created;
        }
        public unsafe NativeActivityHandle(Garrimex.Util.aqn* createFrom)
        {
            nativeObject = null;
            objNum = 0L;
            CreateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.npq());
        }
    }
    internal partial class ActivityWallTransactionBridge : NativeActivityHandle, ITransactionBridge<IConstActivityWall, IActivityWall>
    {
        /// <summary>
        /// p goes to the native construction call through the NativeActivityHandle constructor.
        /// </summary>
        public unsafe ActivityWallTransactionBridge(Garrimex.Util.aqn* p)
            : base(p)
        {
        }
    }
    /// <summary>
    /// Stores the set pointer as given, without ownership.
    /// </summary>
    internal class ActivityGroupSetNativeRef
    {
        public unsafe Garrimex.Util.aqo* nativeReference;
        public unsafe ActivityGroupSetNativeRef(Garrimex.Util.aqo* obj)
        {
            nativeReference = obj;
        }
    }
    internal partial class ActivityGroupSet : ActivityGroupSetNativeRef, IConstSetWithEvent<AActivityGroup>
    {
        public virtual uint Count
        {
            get;
        }
        public virtual SortedSet<AActivityGroup> Items
        {
            get;
        }
    }
}
