/*
 * Wraps native objects in managed classes. Each *Base class owns a heap copy of a native object.
 * Its constructor allocates a block with Module1.@new, builds the copy from the pointer it is
 * given, and then registers the instance with Converters.IncrementUnmanagedCount, keeping the
 * result in objNum. Both Dispose paths end in forceDispose, optionally writing a stack trace keyed
 * by objNum first. The W* classes read fields once from native structs at fixed byte offsets into
 * managed objects and keep no pointer. NativeCallbackHolder keeps itself rooted with a GCHandle
 * until its destruct delegate runs.
 */
namespace CoreManagedWrapper
{
    using System;

    internal partial class NativeCallbackHolder
    {
        /// <summary>
        /// Managed handler for DrmState records. destruct clears it, so after that the holder no
        /// longer references the handler.
        /// </summary>
        private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> realDelegate;
        /// <summary>
        /// Normal GCHandle to this holder, allocated in the constructor. While it is allocated, the
        /// garbage collector keeps the holder reachable even with no other managed reference, and
        /// through the holder's fields it also keeps both delegates and realDelegate reachable.
        /// Only destruct frees it.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle thisHandle;
        /// <summary>
        /// Delegate bound to destruct, stored in a field so it stays reachable exactly as long as
        /// the holder does.
        /// </summary>
        private NativeCallbackHolder.DestructDelegate destructDelegate;
        private NativeCallbackHolder.CallDelegate callDelegate;

        /// <summary>
        /// Ends the holder's lifetime. Clearing realDelegate and then freeing thisHandle removes
        /// the root, so the holder and its delegates become collectable once nothing else refers to
        /// them.
        /// </summary>
        private void destruct()
        {
            this.realDelegate = null;
            this.thisHandle.Free();
        }

        /// <summary>
        /// The handle is allocated before either delegate is created. From that point on the holder
        /// stays rooted until destruct runs, whichever delegate the caller hands out.
        /// </summary>
        public unsafe NativeCallbackHolder(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> realDel)
        {
            this.realDelegate = realDel;
            System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(this);
            this.thisHandle = handle;
            this.destructDelegate = new NativeCallbackHolder.DestructDelegate(this.destruct);
            this.callDelegate = new NativeCallbackHolder.CallDelegate(this.call);
        }

        /// <summary>
        /// The state record arrives as a raw pointer to a native handle, not as a managed object,
        /// so the delegate's target must turn it into something realDelegate can take.
        /// </summary>
        public unsafe delegate void CallDelegate(Garrimex.Util.NativeDrmStateRecordHandle* stateRecord);

        public delegate void DestructDelegate();
    }

    /// <summary>
    /// Holds a raw AGlobalProfile pointer without owning it. Nothing here allocates, frees or
    /// checks the pointer, so its lifetime is governed entirely by whoever supplied it.
    /// </summary>
    internal class GlobalProfileRef
    {
        public unsafe Garrimex.API.AGlobalProfile* nativeReference;

        public unsafe GlobalProfileRef(Garrimex.API.AGlobalProfile* obj)
        {
            this.nativeReference = obj;
        }
    }

    public partial class NativeObjectBase : IDisposable
    {
        /// <summary>
        /// Heap copy built by AllocateNativeCopy. It is null if the allocation returned null or if
        /// construction threw. IsInvalid and GetNative check it before the pointer is handed out.
        /// </summary>
        protected unsafe Garrimex.Util.ajk* nativeObject;
        /// <summary>
        /// Number returned by Converters.IncrementUnmanagedCount for this instance. It stays 0
        /// until the constructor's last step and is the key passed to SaveStackTraceToFile.
        /// </summary>
        protected long objNum;

        /// <summary>
        /// Returns true when there is no native copy, or when Module1.lgh, given the pointer viewed
        /// as aka* together with 0, returns true. It returns false only when both checks pass.
        /// MarshalAs U1 marshals the result as a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsInvalid()
        {
            int num;
            Garrimex.Util.ajk* nativeObject = this.nativeObject;
            // Null is tested first, so lgh is never called with a null pointer.
            if ((nativeObject != null) && !Module1.lgh((Garrimex.Util.aka*) nativeObject, 0))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return (num != 0);
        }

        /// <summary>
        /// Gate for code that needs the raw pointer. It throws NullReferenceException rather than
        /// returning a null or rejected pointer, so callers get a managed exception instead of a
        /// bad dereference.
        /// </summary>
        public unsafe Garrimex.Util.ajk* GetNative()
        {
            if (this.IsInvalid())
            {
                throw new NullReferenceException();
            }
            return this.nativeObject;
        }

        /// <summary>
        /// Finalization path, currently identical to ReleaseOnDispose. The stack trace is written
        /// only when Converters.noz() is true and saveStackTrace includes the Dispose flag.
        /// forceDispose runs in both cases.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.noz() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.noz() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false on the finalization path. Each
        /// case maps to its own Release method, and both end in forceDispose.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// Releases deterministically, then GC.SuppressFinalize stops the runtime from finalizing
        /// this object later. Release therefore does not run a second time through the finalizer
        /// path.
        /// </summary>
        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Allocates an 8-byte block, builds a copy of createFrom in it with Module1.njm, and
        /// stores the pointer njm returns. If njm throws, flag is still false, so the finally block
        /// deletes the raw block before the exception propagates. On success the block belongs to
        /// nativeObject. A null allocation yields a null nativeObject, which IsInvalid then
        /// reports.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajk* createFrom)
        {
            Garrimex.Util.ajk* ptr = (Garrimex.Util.ajk*) Module1.@new(8u);
            bool flag = false;
            Garrimex.Util.ajk* njmRef;
            try
            {
                if (ptr != null)
                {
                    njmRef = Module1.njm(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    njmRef = null;
                    flag = true;
                }
            }
            finally
            {
                // True only when njm threw. The size given to delete matches the 8 given to new.
                if (!flag)
                {
                    Module1.delete((void*) ptr, 8u);
                }
            }
            // Assigned only after the try block completed, so a throwing copy leaves nativeObject
            // at the null the constructor set.
            this.nativeObject = njmRef;
        }

        /// <summary>
        /// Both fields are cleared before copying, so a throw in AllocateNativeCopy leaves
        /// nativeObject null and objNum 0. Registration comes last and happens only for an object
        /// whose copy step returned.
        /// </summary>
        public unsafe NativeObjectBase(Garrimex.Util.ajk* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.noz());
        }
    }

    internal partial class GlobalProfileBridge : NativeObjectBase, DotNetApiInterface.ITransactionBridge<DotNetApiInterface.IConstGlobalProfile, DotNetApiInterface.IGlobalProfile>
    {
        /// <summary>
        /// Adds nothing to construction. Copying and registration both happen in NativeObjectBase.
        /// </summary>
        public unsafe GlobalProfileBridge(Garrimex.Util.ajk* p) : base(p)
        {
        }
    }

    public partial class LogSystemBase : IDisposable
    {
        /// <summary>
        /// Same ownership rules as NativeObjectBase, for an ajl. The copy is built by ngz and
        /// checked by lgg.
        /// </summary>
        protected unsafe Garrimex.Util.ajl* nativeObject;
        protected long objNum;

        /// <summary>
        /// True for a null copy, or when Module1.lgg, given the akn view and 0, returns true. It
        /// mirrors NativeObjectBase.IsInvalid.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsInvalid()
        {
            int num;
            Garrimex.Util.ajl* nativeObject = this.nativeObject;
            if ((nativeObject != null) && !Module1.lgg((Garrimex.Util.akn*) nativeObject, 0))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return (num != 0);
        }

        public unsafe Garrimex.Util.ajl* GetNative()
        {
            // Throws instead of handing out a null or rejected ajl pointer.
            if (this.IsInvalid())
            {
                throw new NullReferenceException();
            }
            return this.nativeObject;
        }

        /// <summary>
        /// Stack-trace logging is gated on Converters.noy() rather than noz(). forceDispose runs
        /// regardless.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.noy() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.noy() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        /// <summary>
        /// Routes the Dispose() call to ReleaseOnDispose and the finalization call to
        /// ReleaseOnFinalize.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same guarded allocation as in NativeObjectBase. The 8-byte block is deleted only if ngz
        /// throws, and a null block leaves nativeObject null.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajl* createFrom)
        {
            Garrimex.Util.ajl* ptr = (Garrimex.Util.ajl*) Module1.@new(8u);
            bool flag = false;
            Garrimex.Util.ajl* ngzRef;
            try
            {
                if (ptr != null)
                {
                    ngzRef = Module1.ngz(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    ngzRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 8u);
                }
            }
            this.nativeObject = ngzRef;
        }

        /// <summary>
        /// objNum comes from IncrementUnmanagedCount with noy(), the same flag that gates the stack
        /// traces in the Release methods.
        /// </summary>
        public unsafe LogSystemBase(Garrimex.Util.ajl* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.noy());
        }
    }

    internal partial class WLogSystem : LogSystemBase, DotNetApiInterface.ILogSystem
    {
        public unsafe WLogSystem(Garrimex.Util.ajl* p) : base(p)
        {
        }
    }

    /// <summary>
    /// Snapshot of a native VersionStates.Data. Four fields are read once: strings at offsets 0 and
    /// 40, the version number at 0x18 and the time at 0x40. No pointer is kept, so later native
    /// changes are not seen, and the offsets must match the native layout exactly.
    /// </summary>
    internal class WVersionSentinelData : DotNetApiInterface.AVersionSentinelData
    {
        public unsafe WVersionSentinelData(Garrimex.API.VersionStates.Data* data)
        {
            base.ClientVariant = Module1.ReadCppString((std.fp*) data);
            base.UniqueId = Module1.ReadCppString((std.fp*) ((byte*) data + 40));
            // Module1.gzw converts the native value at offset 0x40 into the System.DateTime stored
            // as LastRefresh.
            DateTime time = Module1.gzw((Garrimex.Util.DateTime*) ((byte*) data + 0x40));
            base.LastRefresh = time;
            // The version number is copied into a new WCompleteVersionNumber, not referenced, so
            // it reads the four ints immediately.
            base.VersionNumber = new WCompleteVersionNumber((Garrimex.API.CompleteVersionNumber*) ((byte*) data + 0x18));
        }
    }

    /// <summary>
    /// Fills Major, Minor and Build from a System.Version, from three given values, or from a
    /// native struct of three consecutive 32-bit ints.
    /// </summary>
    internal class WBaseVersionNumber : DotNetApiInterface.ABaseVersionNumber
    {
        /// <summary>
        /// System.Version reports -1 for components it was not given, and the unchecked cast turns
        /// that into 4294967295. For example, new Version(2, 5) produces Build 4294967295.
        /// </summary>
        public WBaseVersionNumber(Version version)
        {
            base.Major = (uint) version.Major;
            base.Minor = (uint) version.Minor;
            base.Build = (uint) version.Build;
        }

        public WBaseVersionNumber(uint major, uint minor, uint build)
        {
            base.Major = major;
            base.Minor = minor;
            base.Build = build;
        }

        /// <summary>
        /// Reads ints at offsets 0, 4 and 8 and casts them to uint, so the bit pattern is kept. A
        /// native -1 becomes 4294967295.
        /// </summary>
        public unsafe WBaseVersionNumber(Garrimex.API.BaseVersionNumber* data)
        {
            base.Major = (uint) *((int*) data);
            base.Minor = (uint) *((int*) ((byte*) data + 4));
            base.Build = (uint) *((int*) ((byte*) data + 8));
        }
    }

    internal class WCompleteVersionNumber : DotNetApiInterface.ACompleteVersionNumber
    {
        /// <summary>
        /// Same layout as the native BaseVersionNumber read, plus a fourth int at offset 0xc that
        /// goes into Core.
        /// </summary>
        public unsafe WCompleteVersionNumber(Garrimex.API.CompleteVersionNumber* data)
        {
            base.Major = (uint) *((int*) data);
            base.Minor = (uint) *((int*) ((byte*) data + 4));
            base.Build = (uint) *((int*) ((byte*) data + 8));
            base.Core = (uint) *((int*) ((byte*) data + 0xc));
        }
    }

    /// <summary>
    /// Non-owning holder of an AVersionSentinel pointer. Like GlobalProfileRef, it never frees or
    /// checks what it points to.
    /// </summary>
    internal class VersionSentinelRef
    {
        public unsafe Garrimex.API.AVersionSentinel* nativeReference;

        public unsafe VersionSentinelRef(Garrimex.API.AVersionSentinel* obj)
        {
            this.nativeReference = obj;
        }
    }

    public partial class VersionSentinelBase : IDisposable
    {
        /// <summary>
        /// Owned heap copy of an ajm, made by njk and validated through Module1.lgf.
        /// </summary>
        protected unsafe Garrimex.Util.ajm* nativeObject;
        protected long objNum;

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsInvalid()
        {
            int num;
            Garrimex.Util.ajm* nativeObject = this.nativeObject;
            // Null short-circuits the check, so lgf only ever sees a real pointer.
            if ((nativeObject != null) && !Module1.lgf((Garrimex.Util.akm*) nativeObject, 0))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return (num != 0);
        }

        public unsafe Garrimex.Util.ajm* GetNative()
        {
            if (this.IsInvalid())
            {
                throw new NullReferenceException();
            }
            return this.nativeObject;
        }

        /// <summary>
        /// Stack-trace logging for version sentinels depends on Converters.nox().
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.nox() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.nox() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same guarded allocation: an 8-byte block, built by njk and deleted only if njk throws.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajm* createFrom)
        {
            Garrimex.Util.ajm* ptr = (Garrimex.Util.ajm*) Module1.@new(8u);
            bool flag = false;
            Garrimex.Util.ajm* njkRef;
            try
            {
                if (ptr != null)
                {
                    njkRef = Module1.njk(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    njkRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 8u);
                }
            }
            this.nativeObject = njkRef;
        }

        /// <summary>
        /// Registers with IncrementUnmanagedCount using nox(), matching the gate in the Release
        /// methods.
        /// </summary>
        public unsafe VersionSentinelBase(Garrimex.Util.ajm* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nox());
        }
    }

    internal partial class VersionSentinelBridge : VersionSentinelBase, DotNetApiInterface.ITransactionBridge<DotNetApiInterface.IConstVersionSentinel, DotNetApiInterface.IVersionSentinel>
    {
        public unsafe VersionSentinelBridge(Garrimex.Util.ajm* p) : base(p)
        {
        }
    }

    /// <summary>
    /// Managed proxy settings. The parameterless constructor keeps the base class defaults, and the
    /// pointer constructor copies each field from a fixed offset.
    /// </summary>
    internal class WProxySettings : DotNetApiInterface.ProxySettings
    {
        public WProxySettings()
        {
        }

        public unsafe WProxySettings(Garrimex.Util.ProxySettings* proxySettings)
        {
            // The type is a single byte widened to int before the enum cast, so only values 0 to
            // 255 can appear, including ones the enum does not name.
            base.ProxyType = (DotNetApiInterface.Enums.ProxyType) (int) *((byte*) proxySettings);
            base.ProxyHost = Module1.ReadCppString((std.fp*) ((byte*) proxySettings + 4));
            // Port is an unsigned 16-bit value at 0x1c, with the auth byte right after it at 0x1e.
            base.ProxyPort = *((ushort*) ((byte*) proxySettings + 0x1c));
            // Any nonzero byte counts as true.
            base.UseAuth = *((byte*) proxySettings + 0x1e) != 0;
            base.ProxyUser = Module1.ReadCppString((std.fp*) ((byte*) proxySettings + 0x20));
            // The password at offset 0x38 is read through Module1.gzp rather than ReadCppString.
            base.ProxyPass = Module1.gzp((Garrimex.Util.fv*) ((byte*) proxySettings + 0x38));
        }
    }

    internal class WBandwidthSettings : DotNetApiInterface.BandwidthSettings
    {
        public WBandwidthSettings()
        {
        }

        /// <summary>
        /// Reads the download limit from offset 0x10 and the upload limit from offset 0. The
        /// long-to-ulong cast keeps the bit pattern, so a native -1 becomes 18446744073709551615.
        /// </summary>
        public unsafe WBandwidthSettings(Garrimex.Util.BandwidthSettings* bandwidthSettings)
        {
            base.MaxDownloadSpeed = (ulong) *((long*) ((byte*) bandwidthSettings + 0x10));
            base.MaxUploadSpeed = (ulong) *((long*) bandwidthSettings);
        }
    }

    internal class WThreadConfig : DotNetApiInterface.ThreadConfig
    {
        /// <summary>
        /// Reads seven 32-bit counts at offsets 0 through 0x18 in 4-byte steps, then two 64-bit
        /// values at 40 and 0x30. Bytes between 0x1c and 40 are not read. Each int is cast to uint,
        /// so negative values wrap.
        /// </summary>
        public unsafe WThreadConfig(Garrimex.API.ThreadConfig* config)
        {
            base.ThreadPriority = (uint) *((int*) config);
            base.SyncHighPriorityCount = (uint) *((int*) ((byte*) config + 4));
            base.SyncPullCount = (uint) *((int*) ((byte*) config + 8));
            base.SyncPushCount = (uint) *((int*) ((byte*) config + 12));
            base.SyncGeneralCount = (uint) *((int*) ((byte*) config + 0x10));
            base.SyncPushHintGeneratorCount = (uint) *((int*) ((byte*) config + 20));
            base.ReloadTresorCount = (uint) *((int*) ((byte*) config + 0x18));
            base.StartFileRushingModeAt = (ulong) *((long*) ((byte*) config + 40));
            base.StopFileRushingModeAt = (ulong) *((long*) ((byte*) config + 0x30));
        }
    }

    internal class WDeadlockDetectionConfig : DotNetApiInterface.DeadlockDetectionConfig
    {
        /// <summary>
        /// Three consecutive bytes, each nonzero byte meaning true.
        /// </summary>
        public unsafe WDeadlockDetectionConfig(Garrimex.Util.DeadlockDetectionConfig* config)
        {
            base.OutputTypeGraph = *((byte*) config) != 0;
            base.OutputInstanceGraph = *((byte*) config + 1) != 0;
            base.DrawSafeParts = *((byte*) config + 2) != 0;
        }
    }

    internal partial class WWorkspaceSettings : DotNetApiInterface.WorkspaceSettings
    {
        /// <summary>
        /// Proxy settings sit at the start of the workspace struct, so the same pointer is
        /// reinterpreted. Log settings are read from offset 0x44.
        /// </summary>
        public unsafe WWorkspaceSettings(Garrimex.API.WorkspaceSettings* settings)
        {
            base.ProxySetting = new WProxySettings((Garrimex.Util.ProxySettings*) settings);
            base.LogSettings = new WLogSystemSettings((Garrimex.API.LogSystemSettings*) ((byte*) settings + 0x44));
        }
    }

    public partial class NativeSettingsBase : IDisposable
    {
        /// <summary>
        /// Owned ajn built by njg from a cfj source and validated through Module1.lge.
        /// </summary>
        protected unsafe Garrimex.Util.ajn* nativeObject;
        protected long objNum;

        /// <summary>
        /// True for a null copy, or when lge, given the akl view and 0, returns true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsInvalid()
        {
            int num;
            Garrimex.Util.ajn* nativeObject = this.nativeObject;
            if ((nativeObject != null) && !Module1.lge((Garrimex.Util.akl*) nativeObject, 0))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return (num != 0);
        }

        public unsafe Garrimex.Util.ajn* GetNative()
        {
            if (this.IsInvalid())
            {
                throw new NullReferenceException();
            }
            return this.nativeObject;
        }

        /// <summary>
        /// Stack-trace logging here is gated on Converters.now().
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.now() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.now() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Takes a cfj source but stores the ajn that njg returns. It uses the same 8-byte guarded
        /// block and deletes it only if njg throws.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.cfj* createFrom)
        {
            Garrimex.Util.ajn* ptr = (Garrimex.Util.ajn*) Module1.@new(8u);
            bool flag = false;
            Garrimex.Util.ajn* njgRef;
            try
            {
                if (ptr != null)
                {
                    njgRef = Module1.njg(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    njgRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 8u);
                }
            }
            this.nativeObject = njgRef;
        }

        /// <summary>
        /// Clears the fields, copies, and then registers, so objNum stays 0 if the copy throws.
        /// </summary>
        public unsafe NativeSettingsBase(Garrimex.Util.cfj* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nsx());
        }
    }

    public partial class ReadLockableBase : IDisposable
    {
        /// <summary>
        /// Heap copy of an ajo in a 0x28-byte block built by lga. These lock bases check only for
        /// null, not through a Module1 validity call.
        /// </summary>
        protected unsafe Garrimex.Util.ajo* nativeObject;
        protected long objNum;

        /// <summary>
        /// new is given 0x28 and delete is given 40, the same size written in hex and in decimal.
        /// The block is deleted only if lga throws.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajo* createFrom)
        {
            Garrimex.Util.ajo* ptr = (Garrimex.Util.ajo*) Module1.@new(0x28u);
            bool flag = false;
            Garrimex.Util.ajo* lgaRef;
            try
            {
                if (ptr != null)
                {
                    lgaRef = Module1.lga(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    lgaRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 40u);
                }
            }
            this.nativeObject = lgaRef;
        }

        public unsafe ReadLockableBase(Garrimex.Util.ajo* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            // objNum is obtained with Converters.nov(), the flag that also gates this class's
            // stack traces.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nov());
        }

        /// <summary>
        /// Unlike the IsInvalid methods above, this checks only for null and makes no Module1
        /// validity call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return (this.nativeObject == null);
        }

        public unsafe Garrimex.Util.ajo* GetNative()
        {
            // The field is read once into a local, so the value checked is the value returned.
            Garrimex.Util.ajo* nativeObject = this.nativeObject;
            if (nativeObject == null)
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }

        /// <summary>
        /// Finalization path, with stack traces gated on Converters.nov(), followed by the virtual
        /// forceDispose.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.nov() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.nov() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class ReadLockedGlobalProfile : ReadLockableBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstGlobalProfile>
    {
        /// <summary>
        /// Holds a reference to another object, which keeps that object reachable for as long as
        /// this lock wrapper is.
        /// </summary>
        private object owner;

        /// <summary>
        /// Decrements the read-lock count before the base release, so the count drops even if
        /// base.forceDispose throws. Because forceDispose is virtual, both Dispose paths reach this
        /// override.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }

    public partial class WriteLockableBase : IDisposable
    {
        /// <summary>
        /// Heap copy of an ajp in a 40-byte block built by lgb. It is checked only for null.
        /// </summary>
        protected unsafe Garrimex.Util.ajp* nativeObject;
        protected long objNum;

        /// <summary>
        /// Guarded allocation: the 0x28 block is deleted with size 40 only if lgb throws.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajp* createFrom)
        {
            Garrimex.Util.ajp* ptr = (Garrimex.Util.ajp*) Module1.@new(0x28u);
            bool flag = false;
            Garrimex.Util.ajp* lgbRef;
            try
            {
                if (ptr != null)
                {
                    lgbRef = Module1.lgb(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    lgbRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 40u);
                }
            }
            this.nativeObject = lgbRef;
        }

        public unsafe WriteLockableBase(Garrimex.Util.ajp* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            // Registers with IncrementUnmanagedCount using Converters.nou().
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nou());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return (this.nativeObject == null);
        }

        /// <summary>
        /// Throws NullReferenceException on a null copy. No further validity check is made.
        /// </summary>
        public unsafe Garrimex.Util.ajp* GetNative()
        {
            Garrimex.Util.ajp* nativeObject = this.nativeObject;
            if (nativeObject == null)
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }

        /// <summary>
        /// Stack traces for write locks are gated on Converters.nou().
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.nou() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.nou() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class WriteLockedGlobalProfile : WriteLockableBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IGlobalProfile>
    {
        /// <summary>
        /// Keeps another object reachable for as long as this write-lock wrapper lives.
        /// </summary>
        private object owner;

        /// <summary>
        /// Decrements the write-lock count first and then releases through the base, so the count
        /// changes before any failure in the base release.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }

    public partial class SharedGlobalProfileBase : IDisposable
    {
        /// <summary>
        /// Heap copy of an ajq in a 0x1c-byte block built by lgk. Both new and delete are given
        /// 0x1c.
        /// </summary>
        protected unsafe Garrimex.Util.ajq* nativeObject;
        protected long objNum;

        /// <summary>
        /// The block is deleted only when lgk throws. A null allocation leaves nativeObject null,
        /// which GetNative rejects.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajq* createFrom)
        {
            Garrimex.Util.ajq* ptr = (Garrimex.Util.ajq*) Module1.@new(0x1cu);
            bool flag = false;
            Garrimex.Util.ajq* lgkRef;
            try
            {
                if (ptr != null)
                {
                    lgkRef = Module1.lgk(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    lgkRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 0x1cu);
                }
            }
            this.nativeObject = lgkRef;
        }

        public unsafe SharedGlobalProfileBase(Garrimex.Util.ajq* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            // Registers with Converters.npb(), the same flag that gates stack traces below.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.npb());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return (this.nativeObject == null);
        }

        public unsafe Garrimex.Util.ajq* GetNative()
        {
            Garrimex.Util.ajq* nativeObject = this.nativeObject;
            if (nativeObject == null)
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }

        /// <summary>
        /// Stack-trace logging depends on Converters.npb() and the Dispose flag. forceDispose runs
        /// regardless.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.npb() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.npb() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class SharedGlobalProfileOwner : SharedGlobalProfileBase, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstGlobalProfile, DotNetApiInterface.IGlobalProfile>
    {
        /// <summary>
        /// Adds nothing to construction. The 0x1c-byte copy and registration happen in
        /// SharedGlobalProfileBase.
        /// </summary>
        public unsafe SharedGlobalProfileOwner(Garrimex.Util.ajq* p) : base(p)
        {
        }
    }

    public partial class SharedVersionSentinelBase : IDisposable
    {
        /// <summary>
        /// Heap copy of an ajr in a 0x1c-byte block built by lgl, checked only for null.
        /// </summary>
        protected unsafe Garrimex.Util.ajr* nativeObject;
        protected long objNum;

        /// <summary>
        /// Same guarded allocation as SharedGlobalProfileBase, with lgl building the copy. The raw
        /// block is deleted only if lgl throws.
        /// </summary>
        protected unsafe void AllocateNativeCopy(Garrimex.Util.ajr* createFrom)
        {
            Garrimex.Util.ajr* ptr = (Garrimex.Util.ajr*) Module1.@new(0x1cu);
            bool flag = false;
            Garrimex.Util.ajr* lglRef;
            try
            {
                if (ptr != null)
                {
                    lglRef = Module1.lgl(ptr, createFrom);
                    flag = true;
                }
                else
                {
                    lglRef = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete((void*) ptr, 0x1cu);
                }
            }
            this.nativeObject = lglRef;
        }

        public unsafe SharedVersionSentinelBase(Garrimex.Util.ajr* createFrom)
        {
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateNativeCopy(createFrom);
            // Registers with Converters.npa(), the flag that also gates this class's stack traces.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.npa());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return (this.nativeObject == null);
        }

        public unsafe Garrimex.Util.ajr* GetNative()
        {
            Garrimex.Util.ajr* nativeObject = this.nativeObject;
            if (nativeObject == null)
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }

        /// <summary>
        /// Finalization path, with stack traces gated on Converters.npa().
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (Converters.npa() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        private void ReleaseOnDispose()
        {
            if (Converters.npa() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Dispose))
            {
                Converters.SaveStackTraceToFile(this.objNum);
            }
            this.forceDispose();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public unsafe void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class SharedVersionSentinelOwner : SharedVersionSentinelBase, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstVersionSentinel, DotNetApiInterface.IVersionSentinel>
    {
        /// <summary>
        /// Adds nothing to construction. The copy and registration happen in
        /// SharedVersionSentinelBase.
        /// </summary>
        public unsafe SharedVersionSentinelOwner(Garrimex.Util.ajr* p) : base(p)
        {
        }
    }
}
