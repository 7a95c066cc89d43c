/*
 * Wraps native lock, owner, bridge and state-record objects so managed callers can use them. Each
 * disposable wrapper gets a fixed-size block from the memory-manager delegate and builds its
 * native object in that block from a pointer it is given. If that construction throws, the wrapper
 * frees the block, and it then registers with Converters to get an object number. Disposal through
 * either branch of Dispose(bool) can save a stack trace under that number and then calls
 * forceDispose, which the lock subclasses override to lower a global read- or write-lock count
 * first. Reference and adapter classes hold borrowed native pointers, read fields at fixed byte
 * offsets or forward calls to static native wrappers.
 */
using System;
using DotNetApiInterface;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;

namespace CoreManagedWrapper
{
    public partial class NativeObjectWrapper : IDisposable
    {
        /// <summary>
        /// Native write lock that AllocateNative builds inside a 40-byte block this wrapper
        /// allocated. It is null when the allocator returned null.
        /// </summary>
        protected unsafe Garrimex.Util.VersionSentinelWriteLock* nativeObject;
        /// <summary>
        /// Number returned by Converters.IncrementUnmanagedCount and later passed to
        /// SaveStackTraceToFile on disposal. It stays 0 if construction throws before registration.
        /// </summary>
        protected Int64 objNum;
        /// <summary>
        /// Gets 40 bytes from UnmanagedNewDel, builds the native write lock in them from
        /// createFrom, and stores the result in nativeObject. The sizes passed to new and delete
        /// must stay equal, so a change to one must go to both.
        /// </summary>
        protected unsafe void AllocateNative(Garrimex.Util.VersionSentinelWriteLock* createFrom)
        {
            Garrimex.Util.VersionSentinelWriteLock* rawMemory =
                (Garrimex.Util.VersionSentinelWriteLock*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(40));
            // Stays true until Create returns, so if Create throws, the finally block still sees
            // it set and releases the block. A null block clears it as well, and the delete is
            // then skipped.
            var dispose = true;
            try
            {
                // A null block skips Create and leaves nativeObject null. The failure then shows
                // later, as IsNull returning true or as the exception from GetNativePointer,
                // rather than here.
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.VersionSentinelWriteLockConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                // Runs only when Create threw. rawMemory is then non-null but holds no built
                // object, so the block is freed with the same size of 40 it was allocated with.
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 40);
                }
            }
        }

        /// <summary>
        /// Clears both fields before allocating, so a throw from AllocateNative leaves a null
        /// pointer and an objNum of 0. Registration runs only after allocation returns, and it runs
        /// even when the allocator gave null.
        /// </summary>
        public unsafe NativeObjectWrapper(Garrimex.Util.VersionSentinelWriteLock* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateNative(createFrom);
            // The second argument tells the counter whether this wrapper type has stack-trace
            // saving turned on. The same check decides on disposal whether the trace for objNum is
            // written.
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NativeObjectWrapper());
        }
        /// <summary>
        /// Lets callers test for a failed allocation without catching the exception that
        /// GetNativePointer throws. The result is marshalled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Reads the field once into a local and throws NullReferenceException rather than return
        /// null. A caller that gets a value can therefore rely on it being non-null.
        /// </summary>
        public unsafe Garrimex.Util.VersionSentinelWriteLock* GetNativePointer()
        {
            Garrimex.Util.VersionSentinelWriteLock* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        /// <summary>
        /// Reached from Dispose(false). If stack-trace saving is on for this wrapper type and the
        /// interest flags include INTEREST_SUCCESSFUL_ALLOCATION, it writes the trace for objNum,
        /// then releases through forceDispose.
        /// </summary>
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NativeObjectWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        /// <summary>
        /// Reached from Dispose(true). It does the same trace check and the same forceDispose call
        /// as realDispose.
        /// </summary>
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NativeObjectWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        /// <summary>
        /// Chooses dispose or realDispose by the disposing flag. Both run identical steps, so the
        /// flag does not change what happens here.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Runs the disposing path, then calls GC.SuppressFinalize so the runtime skips
        /// finalization for this instance afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    partial class WriteLockedVersionSentinel : NativeObjectWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IVersionSentinel>
    {
        ISharedOwner<IConstVersionSentinel, IVersionSentinel> owner;

        /// <summary>
        /// Lowers the global write-lock count before the base release. The count therefore drops on
        /// every path that reaches forceDispose, whether it came from Dispose(true) or
        /// Dispose(false).
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }

    public partial class ConstNativeObjectWrapper : IDisposable
    {
        /// <summary>
        /// Native read lock built inside a 40-byte block this wrapper allocated. It is null when
        /// the allocator returned null.
        /// </summary>
        protected unsafe Garrimex.Util.VersionSentinelReadLock* nativeObject;
        protected Int64 objNum;
        /// <summary>
        /// Read-lock counterpart of AllocateNative. It uses the same 40-byte block and the same
        /// free-on-throw rule, but builds through VersionSentinelReadLockConstructorHolder.
        /// </summary>
        protected unsafe void AllocateConstNative(Garrimex.Util.VersionSentinelReadLock* createFrom)
        {
            Garrimex.Util.VersionSentinelReadLock* rawMemory =
                (Garrimex.Util.VersionSentinelReadLock*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(40));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.VersionSentinelReadLockConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 40);
                }
            }
        }

        /// <summary>
        /// Same order as the write-lock wrapper: clear the fields, allocate, then register. The
        /// only difference is that it consults the read-lock wrapper's stack-trace switch.
        /// </summary>
        public unsafe ConstNativeObjectWrapper(Garrimex.Util.VersionSentinelReadLock* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateConstNative(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_ConstNativeObjectWrapper());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsConstNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Throws NullReferenceException instead of returning a null read-lock pointer.
        /// </summary>
        public unsafe Garrimex.Util.VersionSentinelReadLock* GetConstNativePointer()
        {
            Garrimex.Util.VersionSentinelReadLock* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        /// <summary>
        /// Reached from Dispose(false). It logs the trace under the same conditions as the
        /// write-lock wrapper, then calls forceDispose.
        /// </summary>
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_ConstNativeObjectWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_ConstNativeObjectWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    partial class ReadLockedVersionSentinel : ConstNativeObjectWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstVersionSentinel>
    {
        IConstSharedOwner<IConstVersionSentinel> owner;

        /// <summary>
        /// Lowers the global read-lock count first, so read and write counts each move only through
        /// their own lock subclasses.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    partial class WriteLockedGlobalProfile2 : WriteLockableBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IGlobalProfile>
    {
        ISharedOwner<IConstGlobalProfile, IGlobalProfile> owner;

        /// <summary>
        /// Write-lock count is lowered before WriteLockableBase does its release.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }

    partial class ReadLockedGlobalProfile2 : ReadLockableBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstGlobalProfile>
    {
        IConstSharedOwner<IConstGlobalProfile> owner;

        /// <summary>
        /// Read-lock count is lowered before ReadLockableBase does its release.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    /// <summary>
    /// Copies three fields out of a native Data block into managed properties, each read at a fixed
    /// byte offset. The offsets must match the native layout, and the values are copied once, so
    /// later native changes do not show through this object.
    /// </summary>
    class WNetworkSentinelData : ANetworkSentinelData
    {
        public unsafe WNetworkSentinelData(Garrimex.API.NetworkStates.Data* data)
        {
            // Reads one byte at offset 0 and casts it to NetworkError without a range check. A
            // byte with no named member becomes an unnamed enum value.
            NetworkError = (NetworkError)(*((byte*)data));
            // Connection status at offset 4 goes through NativeConvertersHolder rather than a
            // direct cast.
            ConnectionStatus = CoreManagedWrapper_manual.NativeConvertersHolder.ToManagedConnectionStatus((std.NativeConnectionStatus*)((byte*)data + 4));
            // Time offset starts at byte 16 and is converted before it is assigned to the
            // property.
            TimeSpan serverTimeOffset =
                CoreManagedWrapper_manual.NativeConvertersHolder.ToManagedTimeSpan((Garrimex.Util.TimeSpan*)((byte*)data + 16));
            ServerTimeOffset = serverTimeOffset;
        }
    }

    /// <summary>
    /// Holds a borrowed native pointer without allocating or releasing it. The object it points to
    /// must therefore outlive this instance.
    /// </summary>
    class NetworkSentinelReference
    {
        public unsafe Garrimex.API.ANetworkSentinel* nativeReference;

        public unsafe NetworkSentinelReference(Garrimex.API.ANetworkSentinel* obj)
        {
            nativeReference = obj;
        }
    }

    public partial class NetworkSentinelHandle : IDisposable
    {
        /// <summary>
        /// Points at an 8-byte native bridge that AllocateHandle built. Unlike the other wrappers,
        /// a non-null pointer here can still be invalid.
        /// </summary>
        protected unsafe Garrimex.Util.NetworkSentinelBridge* nativeObject;
        protected Int64 objNum;
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsInvalid()
        {
            // Treats the bridge as a SharedPointerBase and asks EqualsNull with argument 0. A
            // bridge whose shared pointer is empty therefore counts as invalid even though its
            // block exists.
            return nativeObject == null ||
                CoreManagedWrapper_manual.SharedPointerHolder.EqualsNull((Garrimex.Util.SharedPointerBase*)nativeObject, 0);
        }
        /// <summary>
        /// Throws in both invalid cases. A returned pointer is therefore non-null and its shared
        /// pointer is not empty.
        /// </summary>
        public unsafe Garrimex.Util.NetworkSentinelBridge* GetHandlePointer()
        {
            if (IsInvalid())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
        /// <summary>
        /// Reached from Dispose(false). It logs the trace for objNum when saving is on for handles,
        /// then calls forceDispose.
        /// </summary>
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NetworkSentinelHandle() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NetworkSentinelHandle() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        /// <summary>
        /// Both branches run the same logging and release, as in the other wrappers.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Uses the same allocate, build and free-on-throw scheme as the other wrappers, but with
        /// an 8-byte block whose size is passed the same to new and to delete.
        /// </summary>
        protected unsafe void AllocateHandle(Garrimex.Util.NetworkSentinelBridge* createFrom)
        {
            Garrimex.Util.NetworkSentinelBridge* rawMemory =
                (Garrimex.Util.NetworkSentinelBridge*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(8));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.NetworkSentinelBridgeConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 8);
                }
            }
        }

        /// <summary>
        /// Clears the fields, builds the bridge, then registers. This matches the order of the
        /// other wrappers, so a throw leaves objNum at 0.
        /// </summary>
        public unsafe NetworkSentinelHandle(Garrimex.Util.NetworkSentinelBridge* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateHandle(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NetworkSentinelHandle());
        }
    }

    partial class TransactionBridgeNetworkSentinel : NetworkSentinelHandle, ITransactionBridge<IConstNetworkSentinel, INetworkSentinel>
    {
        /// <summary>
        /// Hands p to the base constructor, which stores the pointer returned from building in new
        /// memory rather than p itself.
        /// </summary>
        public unsafe TransactionBridgeNetworkSentinel(Garrimex.Util.NetworkSentinelBridge* p)
            : base(p)
        {

        }
    }

    public partial class NativeStateRecordWrapper : IDisposable
    {
        /// <summary>
        /// Native const owner built inside a 28-byte block this wrapper allocated. It is null when
        /// the allocator returned null.
        /// </summary>
        protected unsafe Garrimex.Util.NetworkStatesConstOwner* nativeObject;
        protected Int64 objNum;
        /// <summary>
        /// Follows the same scheme with a 28-byte block, building through
        /// NetworkStatesConstOwnerConstructorHolder.
        /// </summary>
        protected unsafe void AllocateStateRecord(Garrimex.Util.NetworkStatesConstOwner* createFrom)
        {
            Garrimex.Util.NetworkStatesConstOwner* rawMemory =
                (Garrimex.Util.NetworkStatesConstOwner*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(28));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.NetworkStatesConstOwnerConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 28);
                }
            }
        }

        /// <summary>
        /// Clears the fields, then allocates, then registers with the state-record wrapper's
        /// stack-trace switch.
        /// </summary>
        public unsafe NativeStateRecordWrapper(Garrimex.Util.NetworkStatesConstOwner* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateStateRecord(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NativeStateRecordWrapper());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsStateRecordNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Throws NullReferenceException rather than return a null owner pointer.
        /// </summary>
        public unsafe Garrimex.Util.NetworkStatesConstOwner* GetStateRecordPointer()
        {
            Garrimex.Util.NetworkStatesConstOwner* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NativeStateRecordWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NativeStateRecordWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        /// <summary>
        /// Both branches log the trace under the same conditions and end in forceDispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    public partial class ConstSharedOwnerNetworkStates : NativeStateRecordWrapper, IConstSharedOwner<IStateRecord<NetworkState, ANetworkSentinelData>>
    {
        /// <summary>
        /// Passes p to the base, which builds its own 28-byte owner from it.
        /// </summary>
        public unsafe ConstSharedOwnerNetworkStates(Garrimex.Util.NetworkStatesConstOwner* p)
            : base(p)
        {

        }
    }

    public partial class NativeSharedOwnerHandle : IDisposable
    {
        /// <summary>
        /// Native owner built inside a 28-byte block this wrapper allocated.
        /// </summary>
        protected unsafe Garrimex.Util.NetworkSentinelOwner* nativeObject;
        protected Int64 objNum;
        /// <summary>
        /// Uses the same 28-byte allocate, build and free-on-throw scheme, building through
        /// NetworkSentinelOwnerConstructorHolder.
        /// </summary>
        protected unsafe void AllocateSharedOwner(Garrimex.Util.NetworkSentinelOwner* createFrom)
        {
            Garrimex.Util.NetworkSentinelOwner* rawMemory =
                (Garrimex.Util.NetworkSentinelOwner*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(28));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.NetworkSentinelOwnerConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 28);
                }
            }
        }

        /// <summary>
        /// Clears the fields, then allocates, then registers under the shared-owner handle's
        /// stack-trace switch.
        /// </summary>
        public unsafe NativeSharedOwnerHandle(Garrimex.Util.NetworkSentinelOwner* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateSharedOwner(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NativeSharedOwnerHandle());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsSharedOwnerNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Throws NullReferenceException rather than return a null owner pointer.
        /// </summary>
        public unsafe Garrimex.Util.NetworkSentinelOwner* GetSharedOwnerPointer()
        {
            Garrimex.Util.NetworkSentinelOwner* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NativeSharedOwnerHandle() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NativeSharedOwnerHandle() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    public partial class SharedOwnerNetworkSentinel : NativeSharedOwnerHandle, ISharedOwner<IConstNetworkSentinel, INetworkSentinel>
    {
        /// <summary>
        /// Forwards p to the base, which builds a separate owner in newly allocated memory.
        /// </summary>
        public unsafe SharedOwnerNetworkSentinel(Garrimex.Util.NetworkSentinelOwner* p)
            : base(p)
        {

        }
    }

    public partial class NativeLockedObjectWrapper : IDisposable
    {
        /// <summary>
        /// Native read lock on the network state record, built inside a 40-byte block.
        /// </summary>
        protected unsafe Garrimex.Util.NetworkStatesReadLock* nativeObject;
        protected Int64 objNum;
        /// <summary>
        /// Same scheme with a 40-byte block, building through
        /// NetworkStatesReadLockConstructorHolder.
        /// </summary>
        protected unsafe void AllocateLockedObject(Garrimex.Util.NetworkStatesReadLock* createFrom)
        {
            Garrimex.Util.NetworkStatesReadLock* rawMemory =
                (Garrimex.Util.NetworkStatesReadLock*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(40));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.NetworkStatesReadLockConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 40);
                }
            }
        }

        /// <summary>
        /// Clears the fields, then allocates, then registers with this wrapper type's stack-trace
        /// switch.
        /// </summary>
        public unsafe NativeLockedObjectWrapper(Garrimex.Util.NetworkStatesReadLock* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateLockedObject(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NativeLockedObjectWrapper());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsLockedObjectNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Throws NullReferenceException rather than return a null lock pointer.
        /// </summary>
        public unsafe Garrimex.Util.NetworkStatesReadLock* GetLockedObjectPointer()
        {
            Garrimex.Util.NetworkStatesReadLock* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NativeLockedObjectWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NativeLockedObjectWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    partial class ReadLockedStateRecord : NativeLockedObjectWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<NetworkState, ANetworkSentinelData>>
    {
        IConstSharedOwner<IStateRecord<NetworkState, ANetworkSentinelData>> owner;

        public override void forceDispose()
        {
            // Lowers the read-lock count before the base release, like the other read-lock
            // classes.
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    /// <summary>
    /// Holds a borrowed record pointer with no ownership. The record must stay valid for as long as
    /// any adapter built on it is used.
    /// </summary>
    class StateRecordReference2
    {
        public unsafe Garrimex.Util.NetworkStatesRecord* nativeReference;

        public unsafe StateRecordReference2(Garrimex.Util.NetworkStatesRecord* obj)
        {
            nativeReference = obj;
        }
    }

    partial class StateRecordAdapter : StateRecordReference2, IStateRecord<NetworkState, ANetworkSentinelData>
    {
        /// <summary>
        /// Builds a new WNetworkSentinelData from the block 128 bytes into the native record on
        /// every access. Each read is therefore a fresh snapshot, and two reads can differ if the
        /// record changes between them.
        /// </summary>
        public virtual unsafe ANetworkSentinelData Data
        {
            get
            {
                return new WNetworkSentinelData((Garrimex.API.NetworkStates.Data*)((byte*)nativeReference + 128));
            }
        }

        /// <summary>
        /// Some calls below cast the record to StateRecordBase* and others pass it as-is, matching
        /// what each static holder method accepts.
        /// </summary>
        public virtual unsafe Boolean IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.IsInTransaction((Garrimex.Util.StateRecordBase*)nativeReference);
            }
        }

        /// <summary>
        /// Converts the current transaction states into a new managed array through
        /// WrapperEnums.NetworkStateVectStr on each access. Changing the array does not affect the
        /// record.
        /// </summary>
        public virtual unsafe NetworkState[] TransactionStates
        {
            get
            {
                return WrapperEnums.NetworkStateVectStr(CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.GetCurrTranStates(nativeReference));
            }
        }

        /// <summary>
        /// Progress is read from the native record on each access and not cached.
        /// </summary>
        public virtual unsafe Double Progress
        {
            get
            {
                return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.GetProgress((Garrimex.Util.StateRecordBase*)nativeReference);
            }
        }

        /// <summary>
        /// Passes the state straight to the native check and returns its answer as a one-byte
        /// boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe Boolean IsInState(NetworkState state)
        {
            return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.IsInState(nativeReference, state);
        }

        public virtual unsafe NetworkState GetLastStableState()
        {
            return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.GetLastStableState(nativeReference);
        }

        public virtual unsafe NetworkState GetState()
        {
            return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.GetState(nativeReference);
        }

        /// <summary>
        /// Start and stop calls act on the native record at once. The adapter keeps no state of its
        /// own besides nativeReference.
        /// </summary>
        public virtual unsafe void StartAllTransactions()
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.StartAllTransactions((Garrimex.Util.StateRecordBase*)nativeReference);
        }

        public virtual unsafe void StopCurrentTransaction()
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.StopCurrentTransaction((Garrimex.Util.StateRecordBase*)nativeReference);
        }

        public virtual unsafe void StopAllTransactions()
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.StopAllTransactions((Garrimex.Util.StateRecordBase*)nativeReference);
        }

        /// <summary>
        /// pp must be a WProgressProvider. Any other implementation makes the cast throw
        /// InvalidCastException, and a null pp fails at real(); the same holds for the three
        /// methods that follow.
        /// </summary>
        public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.AddProgressProviderParentToCurrentTransaction((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }

        public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.AddProgressProviderParentToAllTransactions((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }

        public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.RemoveProgressProviderParentFromCurrentTransaction((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }

        public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
        {
            CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.RemoveProgressProviderParentFromAllTransactions((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }

        /// <summary>
        /// Returns the native answer only and starts nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe Boolean CanCurrentTransactionRun()
        {
            return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.CanCurrentTransactionRun((Garrimex.Util.StateRecordBase*)nativeReference);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe Boolean CanAllTransactionsRun()
        {
            return CoreManagedWrapper_manual.StateRecordImplStaticWrapperHolder.CanAllTransactionsRun((Garrimex.Util.StateRecordBase*)nativeReference);
        }
    }

    public partial class NativeLockedSentinelWrapper : IDisposable
    {
        /// <summary>
        /// Native write lock on the network sentinel, built inside a 40-byte block.
        /// </summary>
        protected unsafe Garrimex.Util.NetworkSentinelWriteLock* nativeObject;
        protected Int64 objNum;
        /// <summary>
        /// Same 40-byte scheme, building through NetworkSentinelWriteLockConstructorHolder, with a
        /// matching size on the free.
        /// </summary>
        protected unsafe void AllocateLockedSentinel(Garrimex.Util.NetworkSentinelWriteLock* createFrom)
        {
            Garrimex.Util.NetworkSentinelWriteLock* rawMemory =
                (Garrimex.Util.NetworkSentinelWriteLock*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(40));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.NetworkSentinelWriteLockConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 40);
                }
            }
        }

        /// <summary>
        /// Clears the fields, then allocates, then registers under this wrapper type's stack-trace
        /// switch.
        /// </summary>
        public unsafe NativeLockedSentinelWrapper(Garrimex.Util.NetworkSentinelWriteLock* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateLockedSentinel(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NativeLockedSentinelWrapper());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsLockedSentinelNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Throws NullReferenceException rather than return a null lock pointer.
        /// </summary>
        public unsafe Garrimex.Util.NetworkSentinelWriteLock* GetLockedSentinelPointer()
        {
            Garrimex.Util.NetworkSentinelWriteLock* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NativeLockedSentinelWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NativeLockedSentinelWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    partial class WriteLockedNetworkSentinel : NativeLockedSentinelWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.INetworkSentinel>
    {
        ISharedOwner<IConstNetworkSentinel, INetworkSentinel> owner;

        /// <summary>
        /// Lowers the write-lock count before the base release, so each disposed sentinel write
        /// lock is counted once per forceDispose call.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }

    public partial class NativeConstOwnerWrapper : IDisposable
    {
        /// <summary>
        /// Native read lock on the network sentinel, built inside a 40-byte block.
        /// </summary>
        protected unsafe Garrimex.Util.NetworkSentinelReadLock* nativeObject;
        protected Int64 objNum;
        /// <summary>
        /// Same 40-byte scheme, building through NetworkSentinelReadLockConstructorHolder.
        /// </summary>
        protected unsafe void AllocateConstOwner(Garrimex.Util.NetworkSentinelReadLock* createFrom)
        {
            Garrimex.Util.NetworkSentinelReadLock* rawMemory =
                (Garrimex.Util.NetworkSentinelReadLock*)(CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedNewDel(40));
            var dispose = true;
            try
            {
                nativeObject = rawMemory != null ?
                    CoreManagedWrapper_manual.NetworkSentinelReadLockConstructorHolder.Create(rawMemory, createFrom) :
                    null;
                dispose = false;
            }
            finally
            {
                if (dispose)
                {
                    CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(rawMemory, 40);
                }
            }
        }

        /// <summary>
        /// Clears the fields, then allocates, then registers under this wrapper type's stack-trace
        /// switch.
        /// </summary>
        public unsafe NativeConstOwnerWrapper(Garrimex.Util.NetworkSentinelReadLock* createFrom)
        {
            nativeObject = null;
            objNum = 0;
            AllocateConstOwner(createFrom);
            objNum = Converters.IncrementUnmanagedCount(this,
                Converters.consultSaveStackTrace_NativeConstOwnerWrapper());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean IsConstOwnerNull()
        {
            return nativeObject == null;
        }
        /// <summary>
        /// Throws NullReferenceException rather than return a null lock pointer.
        /// </summary>
        public unsafe Garrimex.Util.NetworkSentinelReadLock* GetConstOwnerPointer()
        {
            Garrimex.Util.NetworkSentinelReadLock* toReturn = nativeObject;
            if (toReturn == null)
            {
                throw new NullReferenceException();
            }
            return toReturn;
        }
        void realDispose()
        {
            if (Converters.consultSaveStackTrace_NativeConstOwnerWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        void dispose()
        {
            if (Converters.consultSaveStackTrace_NativeConstOwnerWrapper() &&
                Converters.saveStackTrace.HasFlag(StackTraceInterest.INTEREST_SUCCESSFUL_ALLOCATION))
            {
                Converters.SaveStackTraceToFile(objNum);
            }

            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                dispose();
            }
            else
            {
                realDispose();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    partial class ReadLockedNetworkSentinel : NativeConstOwnerWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstNetworkSentinel>
    {
        IConstSharedOwner<IConstNetworkSentinel> owner;

        /// <summary>
        /// Lowers the read-lock count before the base release.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    partial class TransactionDelegateBridge
    {
        /// <summary>
        /// Managed handler the bridge forwards to. destruct clears it so the bridge stops keeping
        /// the handler reachable.
        /// </summary>
        DotNetApiInterface.TEventDelegate<IStateRecord<NetworkState, ANetworkSentinelData>> realDelegate;
        /// <summary>
        /// Normal GCHandle to this bridge, allocated in the constructor. It keeps the bridge and
        /// its delegate fields reachable without any other managed reference, until destruct frees
        /// it.
        /// </summary>
        System.Runtime.InteropServices.GCHandle thisHandle;
        /// <summary>
        /// The delegate objects are kept in fields so they live exactly as long as the bridge,
        /// which thisHandle keeps alive.
        /// </summary>
        DestructDelegate destructDelegate;
        CallDelegate callDelegate;
        /// <summary>
        /// Must run exactly once. A second call would Free a GCHandle that is already freed, and
        /// that throws InvalidOperationException.
        /// </summary>
        void destruct()
        {
            // Drops the handler first, so the handler is released before the bridge can be
            // collected.
            realDelegate = null;
            thisHandle.Free();
        }

        /// <summary>
        /// Allocating the handle here means a constructed bridge is not collected until destruct
        /// runs.
        /// </summary>
        public unsafe TransactionDelegateBridge(TEventDelegate<IStateRecord<NetworkState, ANetworkSentinelData>> realDel)
        {
            realDelegate = realDel;
            thisHandle = GCHandle.Alloc(this);
            // Method-group conversions create delegate instances that are bound to this bridge.
            destructDelegate = destruct;
            callDelegate = call;
        }

        /// <summary>
        /// Signature of the forwarder that receives a native record pointer. The call method stored
        /// in callDelegate must match it.
        /// </summary>
        public unsafe delegate void CallDelegate(Garrimex.Util.NetworkStatesRecord* record);
        public delegate void DestructDelegate();
    }

    class WPolicySentinelData : APolicySentinelData
    {
        public unsafe WPolicySentinelData(Garrimex.API.PolicyStates.Data* data)
        {
        }
    }

    /// <summary>
    /// Holds a borrowed native pointer without allocating or releasing it, so the object it points
    /// to must outlive this instance.
    /// </summary>
    class PolicySentinelReference
    {
        public unsafe Garrimex.API.APolicySentinel* nativeReference;

        public unsafe PolicySentinelReference(Garrimex.API.APolicySentinel* obj)
        {
            nativeReference = obj;
        }
    }
}
