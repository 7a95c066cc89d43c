/*
 * Wraps native objects in disposable managed classes, copies native data records into managed data
 * classes, and holds managed callbacks that native code can call. Each Native*Wrapper builds its
 * own native object from a given pointer in freshly allocated memory. It then registers itself
 * with Converters to get a tracking number, and on release it may save a stack trace under that
 * number before calling forceDispose. The lock subclasses lower a Converters read or write lock
 * count before the base release, while the owner and bridge subclasses only pass their pointer on.
 * WRuntimeId and the W*Data classes turn native identifiers and records into plain values read at
 * fixed byte offsets, and the callback classes keep themselves and their delegates reachable until
 * destruct frees their GC handle.
 */
using Enums = DotNetApiInterface.Enums;
using System;
using System.Collections.Generic;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;
using CoreManagedWrapper;

namespace CoreManagedWrapper
{
    public partial class NativeDisposableWrapper : IDisposable
    {
        /// <summary>
        /// Native object owned by this wrapper and built by AllocateNative; it stays null when
        /// allocation returned no memory, which IsNativeNull and RequireNative both test.
        /// </summary>
        protected unsafe Garrimex.Util.rk* nativeObject;
        /// <summary>
        /// Tracking number returned by Converters.IncrementUnmanagedCount; it is the key given to
        /// SaveStackTraceToFile at release, and it stays 0 if construction throws before
        /// registration.
        /// </summary>
        protected Int64 objNum;

        protected unsafe void AllocateNative(Garrimex.Util.rk* createFrom)
        {
            // Raw memory of exactly sizeof(rk) bytes is requested first, and the object is built
            // into it in a separate step, so a failure while building can be undone by freeing
            // just this block.
            var allocated = (Garrimex.Util.rk*)Module1.@new((uint)sizeof(Garrimex.Util.rk));
            Garrimex.Util.rk* constructed;
            // Module1.kpa runs only when memory was obtained, so a null block is never handed on.
            // If kpa throws, the catch frees the block with the same size it was requested with
            // and rethrows, so a failed build does not leak the raw memory.
            try { if (allocated != null) constructed = Module1.kpa(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.rk)); throw; }
            // Reached only when building did not throw; the field gets kpa's result, or null when
            // allocation failed.
            nativeObject = constructed;
        }

        public unsafe NativeDisposableWrapper(Garrimex.Util.rk* createFrom)
        {
            // Both fields are set to known values before allocating, so an exception from
            // AllocateNative leaves nativeObject null and objNum 0.
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration comes last, after the native object exists, so a failed build is never
            // counted; the same Converters.nnp() call is used again at release to decide whether a
            // stack trace is saved.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnp());
        }

        public unsafe bool IsNativeNull()
        {
            // Reports a missing native object without throwing, unlike RequireNative.
            return nativeObject == null;
        }

        public unsafe Garrimex.Util.rk* RequireNative()
        {
            // Callers that need the raw pointer get an exception here instead of dereferencing
            // null later.
            if (nativeObject == null) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // A stack trace keyed by objNum is written only when nnp() is true and saveStackTrace
            // contains the Destruct flag; release through forceDispose follows in every case.
            if (Converters.nnp() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            // Same gate and the same release as the finalizer path; the two differ only in which
            // branch of Dispose(bool) reaches them.
            if (Converters.nnp() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // disposing is true when the public Dispose calls in and false otherwise; both
            // branches end in forceDispose.
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after the release has finished, so if Dispose(true)
            // throws, this line is skipped and the object is still queued for finalization.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Wrapper for WriteLock to the data object.
    /// </summary>
    partial class LockedFragmentWrapper : NativeDisposableWrapper, ILockedObject<IAdditionalDataFragment>
    {
        object owner;

        /// <summary>
        /// Forces disposal of the write lock.
        /// </summary>
        override public void forceDispose()
        {
            // The write-lock count is lowered before the base release, so it is decremented even
            // if base.forceDispose throws.
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }


    public partial class NativeOwnerWrapper : IDisposable
    {
        /// <summary>
        /// Same ownership scheme as NativeDisposableWrapper, but for an rl object built by
        /// Module1.kpb and registered under Converters.nns().
        /// </summary>
        protected unsafe Garrimex.Util.rl* nativeObject;
        protected Int64 objNum;

        protected unsafe void AllocateNative(Garrimex.Util.rl* createFrom)
        {
            var allocated = (Garrimex.Util.rl*)Module1.@new((uint)sizeof(Garrimex.Util.rl));
            Garrimex.Util.rl* constructed;
            // kpb builds into the new block only when memory was obtained; if it throws, the block
            // is freed with sizeof(rl) and the exception rethrown.
            try { if (allocated != null) constructed = Module1.kpb(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.rl)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeOwnerWrapper(Garrimex.Util.rl* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // nns() plays the same part here, and in both release paths below, that nnp() plays in
            // NativeDisposableWrapper.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nns());
        }

        public unsafe bool IsNativeNull()
        {
            return nativeObject == null;
        }

        public unsafe Garrimex.Util.rl* RequireNative()
        {
            // Throws rather than returning null, so code using the result never receives an empty
            // pointer.
            if (nativeObject == null) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // Stack-trace saving at release depends on nns() together with the Destruct flag, then
            // forceDispose runs.
            if (Converters.nns() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nns() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppression follows a completed Dispose(true), as in the other wrappers.
            GC.SuppressFinalize(this);
        }
    }


    public partial class SharedOwnerWrapper2 : NativeOwnerWrapper, ISharedOwner<IConstDeviceProfile, IDeviceProfile>
    {
        /// <summary>
        /// Adds no state: the pointer goes straight to NativeOwnerWrapper, which keeps the object
        /// kpb builds from p, not p itself.
        /// </summary>
        public unsafe SharedOwnerWrapper2(Garrimex.Util.rl* p) : base(p) {}

    }


    public partial class NativeFragmentWrapper : IDisposable
    {
        /// <summary>
        /// Owned rm object, built by Module1.kox and counted under Converters.nnu().
        /// </summary>
        protected unsafe Garrimex.Util.rm* nativeObject;
        protected Int64 objNum;

        protected unsafe void AllocateNative(Garrimex.Util.rm* createFrom)
        {
            var allocated = (Garrimex.Util.rm*)Module1.@new((uint)sizeof(Garrimex.Util.rm));
            Garrimex.Util.rm* constructed;
            // On a throw from kox the block is released with sizeof(rm) before rethrowing; a null
            // block yields a null nativeObject.
            try { if (allocated != null) constructed = Module1.kox(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.rm)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeFragmentWrapper(Garrimex.Util.rm* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // The tracking number is obtained only after the native object was built.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnu());
        }

        public unsafe bool IsNativeNull()
        {
            return nativeObject == null;
        }

        public unsafe Garrimex.Util.rm* RequireNative()
        {
            // Null check only; there is no further validity test for this wrapper.
            if (nativeObject == null) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // nnu() and the Destruct flag together decide whether the stack trace for objNum is
            // saved.
            if (Converters.nnu() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nnu() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// Wrapper for LockBase to the data object.
    /// </summary>
    partial class LockedDeviceProfileWrapper : NativeFragmentWrapper, ILockedObject<IDeviceProfile>
    {
        ISharedOwner<IConstDeviceProfile, IDeviceProfile> owner;

        /// <summary>
        /// Forces disposal of the write lock.
        /// </summary>
        override public void forceDispose()
        {
            // As in LockedFragmentWrapper, the write-lock count is lowered first and the base
            // release follows.
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }


    public partial class NativeProfileWrapper : IDisposable
    {
        /// <summary>
        /// Owned rn object, built by Module1.kow and counted under Converters.nnt().
        /// </summary>
        protected unsafe Garrimex.Util.rn* nativeObject;
        protected Int64 objNum;

        protected unsafe void AllocateNative(Garrimex.Util.rn* createFrom)
        {
            var allocated = (Garrimex.Util.rn*)Module1.@new((uint)sizeof(Garrimex.Util.rn));
            Garrimex.Util.rn* constructed;
            // A null block skips kow entirely; a throwing kow frees the block with sizeof(rn) and
            // rethrows.
            try { if (allocated != null) constructed = Module1.kow(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.rn)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeProfileWrapper(Garrimex.Util.rn* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration last, with nnt(), which also gates the stack-trace save at release.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnt());
        }

        public unsafe bool IsNativeNull()
        {
            return nativeObject == null;
        }

        public unsafe Garrimex.Util.rn* RequireNative()
        {
            if (nativeObject == null) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // The stack trace is saved only if nnt() holds and saveStackTrace has Destruct;
            // forceDispose runs either way.
            if (Converters.nnt() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nnt() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// Wrapper for ReadLock to the data object.
    /// </summary>
    partial class ReadLockedProfileWrapper : NativeProfileWrapper, ILockedObject<IConstDeviceProfile>
    {
        IConstSharedOwner<IConstDeviceProfile> owner;

        /// <summary>
        /// Forces disposal of the read lock.
        /// </summary>
        override public void forceDispose()
        {
            // This is the read-lock count, not the write-lock one; it is lowered before the base
            // release, so it changes even if that release throws.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }


    /// <summary>
    /// Managed value holding the number read from a native RunTimeID once, in the constructor; the
    /// value never changes afterwards.
    /// </summary>
    class WRuntimeId : IRuntimeId
    {
        UInt64 id; // 0 means invalid

        public virtual UInt64 Id
        {
            get
            {
                return id;
            }
        }

        public virtual bool IsInvalid
        {
            get
            {
                return id == 0;
            }
        }

        public unsafe WRuntimeId(Garrimex.Util.RunTimeID* cppID)
        {
            // When kzo reports true the id is forced to 0, the invalid marker; otherwise kzn's
            // result is narrowed to uint and widened back, so Id always lies between 0 and
            // uint.MaxValue.
            if (Module1.kzo(cppID)) id = 0; else id = (uint)Module1.kzn(cppID);
        }

        public override bool Equals(object obj)
        {
            // Equality is by Id alone against any IRuntimeId, so this equals another
            // implementation with the same number; null or a non-IRuntimeId gives false.
            var objAsIRuntimeId = obj as IRuntimeId;
            if (objAsIRuntimeId == null) return false;
            return objAsIRuntimeId.Id == Id;
        }

        public override int GetHashCode()
        {
            // Hashing the same Id that Equals compares means equal ids hash alike when used as
            // dictionary keys.
            return ((UInt64)Id).GetHashCode();
        }

        public override string ToString()
        {
            // The marker goes after the number: id 42 gives "42", and id 0 gives "0(invalid)".
            var result = "";
            if (IsInvalid) result = "(invalid)";
            return Id.ToString() + result;
        }

        public virtual int CompareTo(object comparand)
        {
            var comparandAsIRuntimeId = comparand as IRuntimeId;
            // Null or anything that is not an IRuntimeId returns 1, so this instance sorts after
            // it.
            if (comparandAsIRuntimeId == null) return 1;
            return Id.CompareTo(comparandAsIRuntimeId.Id);
        }
    }


    /// <summary>
    /// Copies the fields of a native record by fixed byte offsets, which must match the native
    /// layout exactly or the wrong bytes are read.
    /// </summary>
    class WDomainHandlerData : ADomainHandlerData
    {
        public unsafe WDomainHandlerData(Garrimex.API.DomainHandlerStates.Data* data)
        {
            // The first two bytes are flags, and any nonzero byte reads as true, e.g. a byte of 2
            // gives true.
            IsRecoveryEnabled = *((byte*)data) != 0;
            NeedToAcceptDomainRecovery = *(((byte*)data) + 1) != 0;
            // The string at offset 4 first goes through kzj before ReadCppString, unlike the
            // strings at offsets 12 and 36, which are read directly.
            AdminEmail = Module1.ReadCppString(Module1.kzj((Garrimex.Util.CaseInsensitiveString*)(((byte*)data) + 4)));
            RecoveryCertFingerprint = Module1.ReadCppString((std.fp*)(((byte*)data) + 12));
            RecoveryCertUniqueId = Module1.ReadCppString((std.fp*)(((byte*)data) + 36));
        }
    }

    class WDomainGroupData : ADomainGroupData
    {
        public unsafe WDomainGroupData(Garrimex.API.DomainGroupStates.Data* data)
        {
            // Guid is read at offset 0, and Name 24 bytes later.
            Guid = Module1.ReadCppString((std.fp*)(data));
            Name = Module1.ReadCppString((std.fp*)(((byte*)data) + 24));
        }
    }

    class WDomainDeviceData : ADomainDeviceData
    {
        public unsafe WDomainDeviceData(Garrimex.API.DomainDeviceStates.Data* data)
        {
            // Three strings sit at offsets 0, 24 and 48, and two date values follow, each
            // converted with gzw. For example, RevocationDate is read at 24+24+24+8 = 80, right
            // after CreationDate at 72.
            Id = Module1.ReadCppString((std.fp*)(data));
            Name = Module1.ReadCppString((std.fp*)(((byte*)data) + 24));
            Platform = Module1.ReadCppString((std.fp*)(((byte*)data) + 24 + 24));
            CreationDate = Module1.gzw((Garrimex.Util.DateTime*)(((byte*)data) + 24 + 24 + 24));
            RevocationDate = Module1.gzw((Garrimex.Util.DateTime*)(((byte*)data) + 24 + 24 + 24 + 8));
        }
    }

    class DomainHandlerReference
    {
        /// <summary>
        /// Stores the pointer exactly as given; nothing in this class frees it or checks it for
        /// null.
        /// </summary>
        public unsafe Garrimex.API.ADomainHandler* nativeReference;
        public unsafe DomainHandlerReference(Garrimex.API.ADomainHandler* obj)
        {
            nativeReference = obj;
        }
    }


    public partial class NativeRuntimeHandleWrapper : IDisposable
    {
        /// <summary>
        /// Owned uj object, built by Module1.mxo in AllocateNative and counted under
        /// Converters.nnw().
        /// </summary>
        protected unsafe Garrimex.Util.uj* nativeObject;
        protected Int64 objNum;

        /// <summary>
        /// Signifies if the wrapped object is invalid,
        /// and should be re-assigned before trying to use it.
        /// </summary>
        /// <returns>
        /// True if is invalid, false otherwise.
        /// </returns>
		public unsafe bool IsNativeInvalid()
		{
			// Invalid covers two cases: there is no object, or kyi, called with the object cast to
			// wh* and 0, returns true. The || short-circuit means kyi never sees a null pointer.
			return nativeObject == null || Module1.kyi((Garrimex.Util.wh*)nativeObject, 0);
		}

        public unsafe Garrimex.Util.uj* RequireNative()
        {
            // Unlike the plain null-checking wrappers, a non-null object that kyi reports as
            // invalid also throws here.
            if (IsNativeInvalid()) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // nnw() and the Destruct flag decide whether the stack trace is saved before
            // forceDispose.
            if (Converters.nnw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nnw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe void AllocateNative(Garrimex.Util.uj* createFrom)
        {
            var allocated = (Garrimex.Util.uj*)Module1.@new((uint)sizeof(Garrimex.Util.uj));
            Garrimex.Util.uj* constructed;
            // A failed mxo frees the block with sizeof(uj) and rethrows; a null block leaves
            // nativeObject null, which IsNativeInvalid treats as invalid.
            try { if (allocated != null) constructed = Module1.mxo(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.uj)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeRuntimeHandleWrapper(Garrimex.Util.uj* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // nnw() is passed at registration, the same call that gates the stack-trace save at
            // release.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnw());
        }
    }

    partial class TransactionBridgeHandle : NativeRuntimeHandleWrapper, ITransactionBridge<IConstDomainHandler, IDomainHandler>
    {
        /// <summary>
        /// Adds no state; all construction happens in NativeRuntimeHandleWrapper.
        /// </summary>
        public unsafe TransactionBridgeHandle(Garrimex.Util.uj* p) : base(p) { }


    }


    class DomainMemberHandlerReference
    {
        /// <summary>
        /// Raw pointer kept as passed; this class neither frees nor validates it.
        /// </summary>
        public unsafe Garrimex.API.ADomainMemberHandler* nativeReference;
        public unsafe DomainMemberHandlerReference(Garrimex.API.ADomainMemberHandler* obj) 
        { nativeReference = obj; }
    }

    public partial class NativeMemberHandleWrapper : IDisposable
    {
        protected unsafe Garrimex.Util.uk* nativeObject;
        protected Int64 objNum;

        /// <summary>
        /// Signifies if the wrapped object is invalid,
        /// and should be re-assigned before trying to use it.
        /// </summary>
        /// <returns>
        /// True if is invalid, false otherwise.
        /// </returns>
		public unsafe bool IsNativeInvalid()
		{
			// Same two-case invalidity test as NativeRuntimeHandleWrapper, here with kyh on the
			// object cast to wg*; null short-circuits before kyh is called.
			return nativeObject == null || Module1.kyh((Garrimex.Util.wg*)nativeObject, 0);
		}

        public unsafe Garrimex.Util.uk* RequireNative()
        {
            // Throws for null and for an object kyh reports invalid, so a returned pointer passed
            // that test at the time of the call.
            if (IsNativeInvalid()) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            if (Converters.nnv() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nnv() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected unsafe void AllocateNative(Garrimex.Util.uk* createFrom)
        {
            var allocated = (Garrimex.Util.uk*)Module1.@new((uint)sizeof(Garrimex.Util.uk));
            Garrimex.Util.uk* constructed;
            // kyj builds into the new block; on a throw the block is freed with sizeof(uk) and the
            // exception rethrown.
            try { if (allocated != null) constructed = Module1.kyj(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.uk)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeMemberHandleWrapper(Garrimex.Util.uk* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registered with nnv(), which also gates the stack-trace save in both release paths.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnv());
        }
    }


    partial class MemberTransactionBridge : NativeMemberHandleWrapper, ITransactionBridge<IConstDomainMemberHandler, IDomainMemberHandler>
    {
        /// <summary>
        /// Forwards the pointer to the base constructor and adds nothing else.
        /// </summary>
        public unsafe MemberTransactionBridge(Garrimex.Util.uk* p) : base(p) { }

    }

    class NativeStateMapReference
    {
        /// <summary>
        /// Pointer held as given, with no ownership logic in this class.
        /// </summary>
        public unsafe Garrimex.Util.ul* nativeReference;
        public unsafe NativeStateMapReference(Garrimex.Util.ul* obj) 
        { nativeReference = obj; }
    }


    partial class DomainGroupStateMap : NativeStateMapReference,
		IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<Enums.DomainGroupState, ADomainGroupData>>
	{
		/// <summary>
		/// Get-only auto-properties can be assigned only inside a constructor of this partial
		/// class.
		/// </summary>
		public virtual uint Count { get; }
		public virtual System.Collections.Generic.IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<Enums.DomainGroupState, ADomainGroupData>>> Items { get; }
    }

    class DomainMemberMapReference
    {
        public unsafe Garrimex.Util.um* nativeReference;
        public unsafe DomainMemberMapReference(Garrimex.Util.um* obj) 
        { nativeReference = obj; }
    }


    partial class DomainMemberStateMap : DomainMemberMapReference,
		IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>>
	{
		public virtual uint Count { get; }
		public virtual System.Collections.Generic.IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>>> Items { get; }
    }

    class DomainDeviceMapReference
    {
        public unsafe Garrimex.Util.un* nativeReference;
        public unsafe DomainDeviceMapReference(Garrimex.Util.un* obj) 
        { nativeReference = obj; }
    }


    partial class DomainDeviceStateMap : DomainDeviceMapReference,
		IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>>
	{
		public virtual uint Count { get; }
		public virtual System.Collections.Generic.IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>>> Items { get; }
    }


    public partial class NativeStateRecordWrapper2 : IDisposable
    {
        /// <summary>
        /// Owned uo object, built by Module1.kzd and counted under Converters.nny().
        /// </summary>
        protected unsafe Garrimex.Util.uo* nativeObject;
        protected Int64 objNum;

        protected unsafe void AllocateNative(Garrimex.Util.uo* createFrom)
        {
            var allocated = (Garrimex.Util.uo*)Module1.@new((uint)sizeof(Garrimex.Util.uo));
            Garrimex.Util.uo* constructed;
            // A null block skips kzd; if kzd throws, the block is freed with sizeof(uo) before
            // rethrowing.
            try { if (allocated != null) constructed = Module1.kzd(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.uo)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeStateRecordWrapper2(Garrimex.Util.uo* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // Registration after a successful build, with nny(), the same call used at release.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nny());
        }

        public unsafe bool IsNativeNull()
        {
            return nativeObject == null;
        }

        public unsafe Garrimex.Util.uo* RequireNative()
        {
            if (nativeObject == null) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // The stack trace keyed by objNum is saved only when nny() holds and saveStackTrace
            // has Destruct.
            if (Converters.nny() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nny() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class SharedStateRecordOwner : NativeStateRecordWrapper2, IConstSharedOwner<IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>>
    {
        /// <summary>
        /// Adds no state; the pointer is handed to NativeStateRecordWrapper2 unchanged.
        /// </summary>
        public unsafe SharedStateRecordOwner(Garrimex.Util.uo* p) : base(p) {}

    }


    partial class DeviceStateCallback
    {
        // Explicit declarations to ensure they are not garbage collected.
        DotNetApiInterface.TEventDelegate<IRuntimeId, IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>> realDelegate;
        /// <summary>
        /// A normal GCHandle to this instance keeps it reachable while allocated, even with no
        /// other managed reference; destruct frees it.
        /// </summary>
        GCHandle thisHandle;
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;

        void destruct()
        {
            // Clearing the delegate and freeing the handle lets the instance be collected.
            // GCHandle.Free throws InvalidOperationException on a handle already freed, so
            // destruct must run at most once per instance.
            this.realDelegate = null;
            this.thisHandle.Free();
        }

        public unsafe DeviceStateCallback(DotNetApiInterface.TEventDelegate<IRuntimeId, IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>> realDel)
        {
            this.realDelegate = realDel;

            {
                // The handle is taken before the delegates are created, so by the end of the
                // constructor the instance and both delegates are all held.
                var handle = GCHandle.Alloc(this);
                this.thisHandle = handle;
            }

            // Both delegates are bound to this instance, so calls through them reach destruct and
            // call on the object that the handle keeps alive.
            this.destructDelegate = this.destruct;
            this.callDelegate = this.call;
        }


		/// <summary>
		/// Call signature with a native RunTimeID pointer and a uq pointer as arguments.
		/// </summary>
		public unsafe delegate void CallDelegate(Garrimex.Util.RunTimeID* A_0, Garrimex.Util.uq* A_1);
		

		public delegate void DestructDelegate();
    }


    partial class RuntimeIdDoubleCallback
    {
        /// <summary>
        /// Managed handler that receives the calls; destruct sets it to null.
        /// </summary>
        DotNetApiInterface.TEventDelegate<IRuntimeId, double> realDelegate;

        // Explicit declarations to ensure they are not garbage collected.
        GCHandle thisHandle;
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;

        void destruct()
        {
            this.realDelegate = null;
            // Frees the handle taken in the constructor; as with DeviceStateCallback, a second
            // call would throw.
            this.thisHandle.Free();
        }

        public unsafe RuntimeIdDoubleCallback(DotNetApiInterface.TEventDelegate<IRuntimeId, double> realDel)
        {
            this.realDelegate = realDel;

            {
                var handle = GCHandle.Alloc(this);
                // Allocated before the delegates are assigned, as in DeviceStateCallback.
                this.thisHandle = handle;
            }

            this.destructDelegate = this.destruct;
            this.callDelegate = this.call;
        }

		/// <summary>
		/// Same shape as DeviceStateCallback's call signature, but the second argument is a plain
		/// double.
		/// </summary>
		public unsafe delegate void CallDelegate(Garrimex.Util.RunTimeID* A_0, double A_1);
		

		public delegate void DestructDelegate();
    }


    public partial class NativeHandlerStateWrapper : IDisposable
    {
        /// <summary>
        /// Owned us object, built by Module1.kzc and counted under Converters.nnx().
        /// </summary>
        protected unsafe Garrimex.Util.us* nativeObject;
        protected Int64 objNum;

        protected unsafe void AllocateNative(Garrimex.Util.us* createFrom)
        {
            var allocated = (Garrimex.Util.us*)Module1.@new((uint)sizeof(Garrimex.Util.us));
            Garrimex.Util.us* constructed;
            // kzc runs only on a non-null block; its failure frees the block with sizeof(us) and
            // rethrows.
            try { if (allocated != null) constructed = Module1.kzc(allocated, createFrom); else constructed = null; }
            catch { Module1.delete(allocated, (uint)sizeof(Garrimex.Util.us)); throw; }
            nativeObject = constructed;
        }

        public unsafe NativeHandlerStateWrapper(Garrimex.Util.us* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // nnx() is passed at registration and reused to gate stack-trace saving at release.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnx());
        }

        public unsafe bool IsNativeNull()
        {
            return nativeObject == null;
        }

        public unsafe Garrimex.Util.us* RequireNative()
        {
            // Null check only; the pointer is returned as stored.
            if (nativeObject == null) throw new NullReferenceException();
            return nativeObject;
        }

        void ReleaseFromFinalizer()
        {
            // The stack trace for objNum is saved when nnx() holds and saveStackTrace has
            // Destruct, then forceDispose runs.
            if (Converters.nnx() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        void ReleaseFromDispose()
        {
            if (Converters.nnx() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Destruct)) Converters.SaveStackTraceToFile(objNum);
            forceDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }

        /// <summary>
        /// Destroys the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class HandlerStateOwner : NativeHandlerStateWrapper, IConstSharedOwner<IStateRecord<Enums.DomainHandlerState, ADomainHandlerData>>
    {
        /// <summary>
        /// Adds no state; NativeHandlerStateWrapper builds and owns the native object made from p.
        /// </summary>
        public unsafe HandlerStateOwner(Garrimex.Util.us* p) : base(p) {}

    }

}
