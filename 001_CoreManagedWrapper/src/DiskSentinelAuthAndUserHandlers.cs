/*
 * Wraps native objects and records so managed callers can use them through the DotNetApiInterface
 * types. Disposable base classes ask Module1.@new for a fixed-size buffer and fill it from a
 * source pointer through a Module1 call. They then register with
 * Converters.IncrementUnmanagedCount for an object number. On release they can save a stack trace,
 * gated by Converters and saveStackTrace, before calling forceDispose. Reference classes hold
 * borrowed pointers and forward each call to Module1, and the data classes copy native struct
 * fields at fixed byte offsets into managed properties.
 */
using System;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper
{
    /// <summary>
    /// A template for classes that manage unmanaged objects.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    public partial class NativeObjectBase5: IDisposable
    {
        protected unsafe Garrimex.Util.btz* nativeObject;
        /// <summary>
        /// Holds the number returned by Converters.IncrementUnmanagedCount; it stays 0 if
        /// allocation throws, and SaveStackTraceToFile receives it on release.
        /// </summary>
        protected long objNum;
        protected unsafe void AllocateNative(Garrimex.Util.btz* createFrom)
        {
            Garrimex.Util.btz* buffer = (Garrimex.Util.btz*)Module1.@new(8u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.mrw(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    // A null buffer is not an error here: nativeObject stays null, so IsNull later
                    // returns true and GetNativePointer throws NullReferenceException.
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 8u);
            }
        }
        /// <summary>
        /// Runs the same steps as AllocateNative, with the same 8-byte size and Module1.mrw; the
        /// constructor that takes the copy flag uses it.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.btz* createFrom)
        {
            Garrimex.Util.btz* buffer = (Garrimex.Util.btz*)Module1.@new(8u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.mrw(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 8u);
            }
        }
        /// <summary>
        /// Clears the fields, allocates, then registers. Registration runs only after
        /// AllocateNative returns, so an allocation that throws leaves the object uncounted;
        /// Converters.nsa() supplies the second argument.
        /// </summary>
        public unsafe NativeObjectBase5(Garrimex.Util.btz* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nsa());
        }
        /// <summary>
        /// Differs from the one-argument constructor only in calling AllocateNativeCopy and passing
        /// Converters.nsb().
        /// </summary>
        public unsafe NativeObjectBase5(Garrimex.Util.btz* createFrom, bool copy)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNativeCopy(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nsb());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            Garrimex.Util.btz* current = nativeObject;
            // True for a null pointer, or when Module1.mrt, given the pointer viewed as bug*
            // together with 0, returns true.
            return current == null || (Module1.mrt((Garrimex.Util.bug*)current, 0));
        }
        public unsafe Garrimex.Util.btz* GetNativePointer()
        {
            // Rejects any pointer that IsNull reports as null, so callers never receive one.
            if (IsNull()) throw new System.NullReferenceException();
            return nativeObject;
        }
        /// <summary>
        /// Reached through Dispose(false). The stack trace for objNum is saved only when
        /// Converters.nrx() is true and saveStackTrace has the Object_Dispose flag; with the flag
        /// set but nrx() false nothing is saved. forceDispose runs in every case.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.nrx() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        /// <summary>
        /// Reached through Dispose(true); it uses the same two-part gate as ReleaseOnFinalize
        /// before forceDispose.
        /// </summary>
        private void ReleaseOnDispose()
        {
            if (Converters.nrx() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            // GC.SuppressFinalize after the release tells the runtime not to run this object's
            // finalizer later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    partial class WDiskSentinel: NativeObjectBase5, DotNetApiInterface.IDiskSentinel
    {
        /// <summary>
        /// Passes p unchanged to NativeObjectBase5, which builds its own 8-byte native block from
        /// it.
        /// </summary>
        public unsafe WDiskSentinel(Garrimex.Util.btz* p) : base(p)
        {
        }
        /// <summary>
        /// Takes the AllocateNativeCopy route of the base class.
        /// </summary>
        public unsafe WDiskSentinel(Garrimex.Util.btz* p, bool copy) : base(p, copy)
        {
        }
    }
    /// <summary>
    /// A template for classes that manage unmanaged objects.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    public partial class NativeRecordBase2: IDisposable
    {
        protected unsafe Garrimex.Util.bua* nativeObject;
        protected long objNum;
        /// <summary>
        /// Uses the NativeObjectBase5 allocation scheme with a 28-byte buffer and Module1.mrx; the
        /// buffer is freed only if mrx throws.
        /// </summary>
        protected unsafe void AllocateNative(Garrimex.Util.bua* createFrom)
        {
            Garrimex.Util.bua* buffer = (Garrimex.Util.bua*)Module1.@new(28u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.mrx(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 28u);
            }
        }
        /// <summary>
        /// Registers through Converters.nry() only after the allocation succeeds or yields null.
        /// </summary>
        public unsafe NativeRecordBase2(Garrimex.Util.bua* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nry());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            // Tests only the pointer itself; no Module1 call inspects the native contents.
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.bua* GetNativePointer()
        {
            // Reads the field once into a local, so the check and the return see the same value.
            Garrimex.Util.bua* current = nativeObject;
            if (current == null) throw new System.NullReferenceException();
            return current;
        }
        private void ReleaseOnFinalize()
        {
            // Gated by Converters.nry(), the same call that fed registration, together with the
            // Object_Dispose flag.
            if (Converters.nry() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nry() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public partial class DiskSentinelOwner: NativeRecordBase2, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>>
    {
        /// <summary>
        /// All allocation and release come from NativeRecordBase2; this class only adds the
        /// shared-owner interface for disk state records.
        /// </summary>
        public unsafe DiskSentinelOwner(Garrimex.Util.bua* p) : base(p)
        {
        }
    }
    /// <summary>
    /// A template for classes that manage unmanaged objects.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    public partial class NativeLargeObjectBase: IDisposable
    {
        /// <summary>
        /// Points at the 40-byte block built through Module1.mro.
        /// </summary>
        protected unsafe Garrimex.Util.bub* nativeObject;
        protected long objNum;
        protected unsafe void AllocateNative(Garrimex.Util.bub* createFrom)
        {
            Garrimex.Util.bub* buffer = (Garrimex.Util.bub*)Module1.@new(40u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.mro(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 40u);
            }
        }
        public unsafe NativeLargeObjectBase(Garrimex.Util.bub* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registers through Converters.nrz() once the native block exists.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nrz());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            // Checks only for a null pointer, as NativeRecordBase2 does.
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.bub* GetNativePointer()
        {
            Garrimex.Util.bub* current = nativeObject;
            if (current == null) throw new System.NullReferenceException();
            return current;
        }
        private void ReleaseOnFinalize()
        {
            // Saves the trace only when Converters.nrz() is true and Object_Dispose is set in
            // saveStackTrace.
            if (Converters.nrz() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nrz() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    partial class LockedStateRecord: NativeLargeObjectBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> owner;
        public unsafe LockedStateRecord(Garrimex.Util.bub* p) : base(p)
        {
        }
        /// <summary>
        /// Lowers the read-lock count in Converters before the base release frees the native block.
        /// If base.forceDispose throws, the decrement has already happened.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
    /// <summary>
    /// A template for classes that are unmanaged object constant wrappers.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    class StateRecordReference3
    {
        /// <summary>
        /// A borrowed pointer: this class neither allocates nor frees it and is not IDisposable.
        /// The record must therefore stay valid while a derived wrapper reads through it.
        /// </summary>
        public unsafe Garrimex.Util.buc* nativeReference;
        public unsafe StateRecordReference3(Garrimex.Util.buc* obj)
        {
            nativeReference = obj;
        }
    }
    partial class StateRecordWrapper3: StateRecordReference3, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>
    {
        /// <summary>
        /// Every member below forwards to Module1 on each call, so values are read from the native
        /// record when asked for and not cached.
        /// </summary>
        public unsafe StateRecordWrapper3(Garrimex.Util.buc* obj) : base(obj)
        {
        }
        public virtual unsafe DotNetApiInterface.ADiskSentinelData Data
        {
            get
            {
                // Builds a new WDiskSentinelData on every get, from the data that starts 128 bytes
                // into the record, so two gets return two distinct objects.
                return new WDiskSentinelData((Garrimex.API.DiskStates.Data*)((byte*)nativeReference + 128));
            }
        }
        public virtual unsafe bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Some members hand Module1 the pointer viewed as StateRecordBase* and others the
                // buc* itself; the cast changes only the pointer type passed on.
                return Module1.knj((Garrimex.Util.StateRecordBase*)nativeReference);
            }
        }
        public virtual unsafe DotNetApiInterface.Enums.DiskState[] TransactionStates
        {
            get
            {
                // Module1.mre takes the record and Module1.jjq turns its result into the managed
                // DiskState array.
                return Module1.jjq(Module1.mre(nativeReference));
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
        public virtual unsafe bool IsInState(DotNetApiInterface.Enums.DiskState state)
        {
            // The state enum goes to Module1.mrd unchanged, and its bool result is returned.
            return Module1.mrd(nativeReference, state);
        }
        public virtual unsafe DotNetApiInterface.Enums.DiskState GetLastStableState()
        {
            // Module1.mrb and Module1.mrc both take the buc* pointer directly, with no
            // StateRecordBase* cast.
            return Module1.mrb(nativeReference);
        }
        public virtual unsafe DotNetApiInterface.Enums.DiskState GetState()
        {
            return Module1.mrc(nativeReference);
        }
        public virtual unsafe void StartAllTransactions()
        {
            // Transaction control goes through Module1 with no managed-side checks, so any
            // validation is left to the callee.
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
        public virtual unsafe void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // Casts pp to WProgressProvider and passes on its real() pointer. Any other
            // IProgressProvider implementation raises InvalidCastException, and a null pp raises
            // NullReferenceException at the real() call.
            Module1.kno((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual unsafe void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            // Follows the same cast rules as AddProgressProviderParentToCurrentTransaction, but
            // through Module1.knp.
            Module1.knp((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // The provider must be the same WProgressProvider kind as when it was added, or the
            // cast fails before Module1.knq runs.
            Module1.knq((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            // Uses the same cast and real() steps, going through Module1.knr.
            Module1.knr((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanCurrentTransactionRun()
        {
            // Both Can* queries return Module1's bool without change.
            return Module1.kns((Garrimex.Util.StateRecordBase*)nativeReference);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanAllTransactionsRun()
        {
            return Module1.knt((Garrimex.Util.StateRecordBase*)nativeReference);
        }
    }
    /// <summary>
    /// A template for classes that provide callbacks.
    /// Can be copied and pasted for each new callback type.
    /// </summary>
    partial class EventDelegateBridge2
    {
        /// <summary>
        /// The managed callback being wrapped; destruct sets it to null.
        /// </summary>
        private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> realDelegate;
        /// <summary>
        /// A GCHandle to this bridge, allocated in the constructor. It keeps the bridge from being
        /// collected, even with no other managed references, until destruct frees it.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle thisHandle;
        /// <summary>
        /// Both delegate instances are stored in fields, so they stay reachable for as long as the
        /// bridge does.
        /// </summary>
        private EventDelegateBridge2.DestructDelegate destructDelegate;
        private EventDelegateBridge2.CallDelegate callDelegate;
        /// <summary>
        /// Drops the callback, then frees the handle so the bridge can be collected once nothing
        /// else refers to it. GCHandle.Free on an already freed handle throws
        /// InvalidOperationException, so destruct may run only once.
        /// </summary>
        private void destruct()
        {
            realDelegate = null;
            thisHandle.Free();
        }
        public unsafe delegate void CallDelegate(Garrimex.Util.buc* A_0);
        public delegate void DestructDelegate();
        /// <summary>
        /// The callback is stored before the handle is taken, and both delegates are created last,
        /// bound to destruct and call on this instance.
        /// </summary>
        public unsafe EventDelegateBridge2(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> realDel)
        {
            realDelegate = realDel;
            // GCHandle.Alloc with no type argument makes a Normal handle, which prevents
            // collection but does not fix the object's address.
            GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(this);
            thisHandle = handle;
            destructDelegate = new EventDelegateBridge2.DestructDelegate(this.destruct);
            callDelegate = new EventDelegateBridge2.CallDelegate(this.call);
        }
    }
    class WTwoFactorOption: DotNetApiInterface.TwoFactorOption
    {
        /// <summary>
        /// Copies the native option at construction time. The byte at offset 0 becomes Type, so
        /// only values 0 to 255 can appear; a byte of 2 gives TwoFactorType value 2.
        /// </summary>
        public unsafe WTwoFactorOption(Garrimex.API.TwoFactorOption* data)
        {
            Type = (DotNetApiInterface.Enums.TwoFactorType)((int)(*(byte*)data));
            // The identifier collection starts at offset 4 and is converted by Module1.jlq.
            Identifiers = Module1.jlq((std.bxk*)((byte*)data + 4));
            // Any nonzero byte at offset 16 counts as true; 0x01 and 0xFF both give true, and only
            // 0x00 gives false.
            IsDefault = *((byte*)data + 16) != 0;
            PrimaryIdentifier = Module1.gzp((Garrimex.Util.fv*)((byte*)data + 20));
        }
    }
    class WAuthHandlerData: DotNetApiInterface.AAuthHandlerData
    {
        /// <summary>
        /// IsLoggedIn comes from the first byte, nonzero meaning true, and the two-factor options
        /// come from offset 4 through Module1.jlp.
        /// </summary>
        public unsafe WAuthHandlerData(Garrimex.API.AuthStates.Data* data)
        {
            IsLoggedIn = *(byte*)data != 0;
            TwoFactorOptions = Module1.jlp((std.bxl*)((byte*)data + 4));
        }
    }
    class AuthHandlerReference
    {
        /// <summary>
        /// A borrowed pointer with no ownership, like StateRecordReference3.
        /// </summary>
        public unsafe Garrimex.API.AAuthHandler* nativeReference;
        public unsafe AuthHandlerReference(Garrimex.API.AAuthHandler* obj)
        {
            nativeReference = obj;
        }
    }
    /// <summary>
    /// A template for classes that manage unmanaged transaction objects.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    public partial class NativeHandleBase4: IDisposable
    {
        /// <summary>
        /// Points at the 8-byte block built through Module1.nhc.
        /// </summary>
        protected unsafe Garrimex.Util.bwt* nativeObject;
        protected long objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            Garrimex.Util.bwt* current = nativeObject;
            // Null also when Module1.mxb, given the pointer viewed as bxm* and 0, returns true.
            return current == null || (Module1.mxb((Garrimex.Util.bxm*)current, 0));
        }
        /// <summary>
        /// Returns the pointer only after IsNull passes, and otherwise throws
        /// NullReferenceException.
        /// </summary>
        public unsafe Garrimex.Util.bwt* real()
        {
            if (IsNull()) throw new System.NullReferenceException();
            return nativeObject;
        }
        private void ReleaseOnFinalize()
        {
            // Saves the trace only when Converters.nsd() is true and Object_Dispose is set in
            // saveStackTrace.
            if (Converters.nsd() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nsd() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Uses the same scheme with an 8-byte buffer and Module1.nhc, and frees the buffer only if
        /// nhc throws.
        /// </summary>
        protected unsafe void AllocateNative(Garrimex.Util.bwt* createFrom)
        {
            Garrimex.Util.bwt* buffer = (Garrimex.Util.bwt*)Module1.@new(8u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.nhc(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 8u);
            }
        }
        public unsafe NativeHandleBase4(Garrimex.Util.bwt* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration uses Converters.nsd(), the same call that gates the stack-trace save on
            // release.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nsd());
        }
    }
    partial class AuthHandlerTransactionBridge: NativeHandleBase4, DotNetApiInterface.ITransactionBridge<DotNetApiInterface.IConstAuthHandler,DotNetApiInterface.IAuthHandler>
    {
        /// <summary>
        /// The base class owns the native block built from p; this class adds only the
        /// transaction-bridge interface.
        /// </summary>
        public unsafe AuthHandlerTransactionBridge(Garrimex.Util.bwt* p) : base(p)
        {
        }
    }
    class WContactsData: DotNetApiInterface.AUserInfo
    {
        /// <summary>
        /// The email is read from a CaseInsensitiveString at offset 0 through Module1.kzj. The
        /// names are std.fp strings at 8 and 32, which are 24 bytes apart, the same string size
        /// seen in WCloudInfo.
        /// </summary>
        public unsafe WContactsData(Garrimex.API.ContactStates.Data* data)
        {
            UserEmail = Module1.ReadCppString(Module1.kzj((Garrimex.Util.CaseInsensitiveString*)data));
            UserFirstName = Module1.ReadCppString((std.fp*)((byte*)data + 8));
            UserLastName = Module1.ReadCppString((std.fp*)((byte*)data + 32));
        }
    }
    class WUserHandlerData: DotNetApiInterface.AUserHandlerData
    {
        public unsafe WUserHandlerData(Garrimex.API.UserHandlerStates.Data* data)
        {
            // Treats the start of the user handler data as a CloudInfo block, so WCloudInfo's
            // offsets count from the same address.
            CloudInfo = new WCloudInfo((Garrimex.API.CloudInfo*)data);
        }
    }
    class WCloudInfo: DotNetApiInterface.CloudInfo
    {
        /// <summary>
        /// Copies each field from one native CloudInfo block at fixed byte offsets, so the offsets
        /// must match the native layout. Strings take 24 bytes each: DomainUserId at 268 is
        /// followed by DomainId at 292, DomainName at 316 and DomainRecoveryCertId at 340.
        /// </summary>
        public unsafe WCloudInfo(Garrimex.API.CloudInfo* data)
        {
            byte* raw = (byte*)data;
            SubscriptionInfo = Module1.ReadCppString((std.fp*)raw);
            // The DateTime at 24 follows the 24-byte string at 0 and is converted by Module1.gzw.
            CreditCardExpiration = Module1.gzw((Garrimex.Util.DateTime*)(raw + 24));
            // Reads a signed 32-bit value and reinterprets it as unsigned, so a stored -1 becomes
            // 4294967295.
            FailedPaymentCount = (uint)(*(int*)(raw + 32));
            FailedPaymentAmount = *(double*)(raw + 40);
            FailedPaymentCurrency = Module1.ReadCppString((std.fp*)(raw + 48));
            FailedPaymentCancellation = Module1.gzw((Garrimex.Util.DateTime*)(raw + 72));
            // The flag bytes 584 to 589 and the sharing-mode byte at 590 form a run near the end
            // of the block; each flag is true when its byte is nonzero.
            IsRmsEnabled = *(raw + 584) != 0;
            // The cast through uint zero-extends, so -1 becomes 4294967295. A direct cast from int
            // to ulong would sign-extend it to 18446744073709551615.
            MaximumDeviceCount = (ulong)(uint)(*(int*)(raw + 80));
            // 64-bit values are reinterpreted without a check, so a stored -1 becomes
            // ulong.MaxValue.
            ActualStorageBytes = (ulong)(*(long*)(raw + 88));
            MaximumStorageBytes = (ulong)(*(long*)(raw + 96));
            ActualTresorCount = (ulong)(uint)(*(int*)(raw + 104));
            MaximumTresorCount = (ulong)(uint)(*(int*)(raw + 108));
            MaximumTresorMemberCount = (ulong)(*(long*)(raw + 112));
            MaximumFileSize = (ulong)(*(long*)(raw + 120));
            MaximumTresorSize = (ulong)(*(long*)(raw + 128));
            MaximumPreviousFileVersions = (ulong)(*(long*)(raw + 136));
            // The TimeSpans at 144, 152 and 176 all go through Module1.icg.
            MaximumHistoryInterval = Module1.icg((Garrimex.Util.TimeSpan*)(raw + 144));
            CanInviteOtherThanManager = *(raw + 585) != 0;
            MaximumLiveLinkExpirationTime = Module1.icg((Garrimex.Util.TimeSpan*)(raw + 152));
            MaximumLiveLinkFileSize = (ulong)(*(long*)(raw + 160));
            MaximumLiveLinkDownloadLimit = (ulong)(uint)(*(int*)(raw + 168));
            MaximumInvitationLinkExpirationTime = Module1.icg((Garrimex.Util.TimeSpan*)(raw + 176));
            MaximumInvitationLinkInvitationLimit = (ulong)(*(long*)(raw + 184));
            ActualPeriodicLiveLinkCreationCount = (ulong)(*(long*)(raw + 192));
            MaximumPeriodicLiveLinkCreationCount = (ulong)(*(long*)(raw + 200));
            ActualPeriodicLiveLinkDownloadTraffic = (ulong)(*(long*)(raw + 208));
            MaximumPeriodicLiveLinkDownloadTraffic = (ulong)(*(long*)(raw + 216));
            ActualPeriodicLiveLinkDownloadCount = (ulong)(*(long*)(raw + 224));
            MaximumPeriodicLiveLinkDownloadCount = (ulong)(*(long*)(raw + 232));
            // These two flag bytes sit just after the 8-byte count at 232 to 239.
            IsPasswordProtectedLinkEnabled = *(raw + 240) != 0;
            IsUnlimitedLinkEnabled = *(raw + 241) != 0;
            // LanguageCode takes bytes 244 to 267, which is why DomainUserId starts at 268.
            DomainUserId = Module1.ReadCppString((std.fp*)(raw + 268));
            DomainId = Module1.ReadCppString((std.fp*)(raw + 292));
            DomainName = Module1.ReadCppString((std.fp*)(raw + 316));
            DomainInviterFirstName = Module1.ReadCppString((std.fp*)(raw + 448));
            DomainInviterLastName = Module1.ReadCppString((std.fp*)(raw + 472));
            // The CaseInsensitiveString at 496 takes 8 bytes, since DomainMembershipId starts at
            // 504, as the email in WContactsData is followed by a string at 8.
            DomainInviterEmail = Module1.ReadCppString(Module1.kzj((Garrimex.Util.CaseInsensitiveString*)(raw + 496)));
            DomainMembershipId = Module1.ReadCppString((std.fp*)(raw + 504));
            DomainGroupName = Module1.ReadCppString((std.fp*)(raw + 532));
            // The seat counts are 32-bit values at 556 and 560, and the pending invitations follow
            // at 564.
            DomainSeatCount = (uint)(*(int*)(raw + 556));
            DomainAssignedSeatCount = (uint)(*(int*)(raw + 560));
            DomainPendingUserInvitations = Module1.jpq((std.vr*)(raw + 564));
            // This single byte at 528 lies just after DomainMembershipId's 24 bytes, 504 to 527,
            // and before DomainGroupName at 532.
            DomainStatus = (DotNetApiInterface.Enums.DomainStatus)((int)(*(raw + 528)));
            DomainRecoveryCertId = Module1.ReadCppString((std.fp*)(raw + 340));
            // The three admin flags are adjacent bytes at 388, 389 and 390.
            IsAdmin = *(raw + 388) != 0;
            IsCoAdmin = *(raw + 389) != 0;
            IsRecoveryAdmin = *(raw + 390) != 0;
            GamificationCampaigns = Module1.jpp((std.cau*)(raw + 572));
            IsAllowedToCreateLiveLinks = *(raw + 586) != 0;
            IsAllowedToCreateTresors = *(raw + 587) != 0;
            IsAllowedToSyncTresors = *(raw + 588) != 0;
            IsAllowedToUseRememberMe = *(raw + 589) != 0;
            TresorSharingMode = (DotNetApiInterface.Enums.TresorSharingMode)((int)(*(raw + 590)));
            // The cast throws InvalidCastException if the object from Module1.jpo does not
            // implement IDictionary<string, DataCenter>.
            DataCenters = (System.Collections.Generic.IDictionary<string,DotNetApiInterface.DataCenter>)Module1.jpo((std.cat*)(raw + 592));
            LanguageCode = Module1.ReadCppString((std.fp*)(raw + 244));
            // Unlike the other enums here, NpsStatus reads a full 32-bit value, not one byte.
            NpsStatus = (DotNetApiInterface.Enums.NpsStatus)(*(int*)(raw + 600));
            PromotionId = Module1.ReadCppString((std.fp*)(raw + 612));
            // The cast to IDictionary<string, string> throws InvalidCastException if Module1.jky
            // returns any other kind of object.
            ABTests = (System.Collections.Generic.IDictionary<string,string>)Module1.jky((std.fr*)(raw + 604));
        }
    }
    class WGamificationStep: DotNetApiInterface.GamificationStep
    {
        public unsafe WGamificationStep(Garrimex.API.GamificationStep* data)
        {
            // Event is a 32-bit value at 0 and Value a 24-byte string at 4 to 27, so Done sits in
            // the byte at 28.
            Event = (DotNetApiInterface.Enums.GamificationEvent)(*(int*)data);
            Value = Module1.ReadCppString((std.fp*)((byte*)data + 4));
            Done = *((byte*)data + 28) != 0;
        }
    }
    class WGamification: DotNetApiInterface.Gamification
    {
        public unsafe WGamification(Garrimex.API.Gamification* data)
        {
            Campaign = (DotNetApiInterface.Enums.GamificationCampaign)(*(int*)data);
            // The 64-bit bonus at offset 8 is reinterpreted as unsigned, and the steps start at 16
            // and go through Module1.jpn.
            BonusSize = (ulong)(*(long*)((byte*)data + 8));
            Steps = Module1.jpn((std.cas*)((byte*)data + 16));
        }
    }
    class WDataCenter: DotNetApiInterface.DataCenter
    {
        public unsafe WDataCenter(Garrimex.API.DataCenter* data)
        {
            // Name takes the 24 bytes from 0, and the status byte follows at 24, limiting Status
            // to 0 to 255.
            Name = Module1.ReadCppString((std.fp*)data);
            Status = (DotNetApiInterface.Enums.DataCenterStatus)((int)(*((byte*)data + 24)));
        }
    }
    class UserHandlerReference
    {
        /// <summary>
        /// A borrowed pointer, neither allocated nor freed here.
        /// </summary>
        public unsafe Garrimex.API.AUserHandler* nativeReference;
        public unsafe UserHandlerReference(Garrimex.API.AUserHandler* obj)
        {
            nativeReference = obj;
        }
    }
    /// <summary>
    /// A template for classes that manage unmanaged transaction objects.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    public partial class UserHandleBase: IDisposable
    {
        /// <summary>
        /// Points at the 8-byte block built through Module1.mxk.
        /// </summary>
        protected unsafe Garrimex.Util.bwu* nativeObject;
        protected long objNum;
        /// <summary>
        /// Follows the same allocate-then-free-on-throw steps with 8 bytes and Module1.mxk.
        /// </summary>
        protected unsafe void AllocateNative(Garrimex.Util.bwu* createFrom)
        {
            Garrimex.Util.bwu* buffer = (Garrimex.Util.bwu*)Module1.@new(8u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.mxk(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 8u);
            }
        }
        public unsafe UserHandleBase(Garrimex.Util.bwu* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registers through Converters.nsc() after allocation.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nsc());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            Garrimex.Util.bwu* current = nativeObject;
            // Null also when Module1.mxa, given the pointer viewed as bxr* and 0, returns true.
            return current == null || (Module1.mxa((Garrimex.Util.bxr*)current, 0));
        }
        public unsafe Garrimex.Util.bwu* real()
        {
            if (IsNull()) throw new System.NullReferenceException();
            return nativeObject;
        }
        private void ReleaseOnFinalize()
        {
            // Saves the trace only when Converters.nsc() is true and Object_Dispose is set in
            // saveStackTrace.
            if (Converters.nsc() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nsc() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    partial class UserTransactionBridge: UserHandleBase, DotNetApiInterface.ITransactionBridge<DotNetApiInterface.IConstUserHandler,DotNetApiInterface.IUserHandler>
    {
        public unsafe UserTransactionBridge(Garrimex.Util.bwu* p) : base(p)
        {
        }
    }
    /// <summary>
    /// A template for classes that manage unmanaged constant shared ownership objects.
    /// Can be copied and pasted for each managed interface.
    /// </summary>
    public partial class NativeAuthHandleBase: IDisposable
    {
        /// <summary>
        /// Points at the 28-byte block built through Module1.mxg.
        /// </summary>
        protected unsafe Garrimex.Util.bwv* nativeObject;
        protected long objNum;
        protected unsafe void AllocateNative(Garrimex.Util.bwv* createFrom)
        {
            Garrimex.Util.bwv* buffer = (Garrimex.Util.bwv*)Module1.@new(28u);
            bool sucess = false;
            try
            {
                if (buffer != null)
                {
                    nativeObject = Module1.mxg(buffer, createFrom);
                    sucess = true;
                }
                else
                {
                    nativeObject = null;
                    sucess = true;
                }
            }
            finally
            {
                if (!sucess)
                    Module1.delete((void*)buffer, 28u);
            }
        }
        public unsafe NativeAuthHandleBase(Garrimex.Util.bwv* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registers through Converters.nse(), the same call that later gates the stack-trace
            // save.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nse());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            // Only the pointer is tested, with no Module1 check, unlike NativeHandleBase4.
            return nativeObject == null;
        }
        public unsafe Garrimex.Util.bwv* real()
        {
            Garrimex.Util.bwv* current = nativeObject;
            if (current == null) throw new System.NullReferenceException();
            return current;
        }
        private void ReleaseOnFinalize()
        {
            // Saves the trace only when Converters.nse() is true and Object_Dispose is set in
            // saveStackTrace.
            if (Converters.nse() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nse() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Object_Dispose))
                Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    public partial class AuthStateOwner: NativeAuthHandleBase, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AuthState,DotNetApiInterface.AAuthHandlerData>>
    {
        /// <summary>
        /// Lifetime comes entirely from NativeAuthHandleBase; this class adds the shared-owner
        /// interface for auth state records.
        /// </summary>
        public unsafe AuthStateOwner(Garrimex.Util.bwv* p) : base(p)
        {
        }
    }
}
