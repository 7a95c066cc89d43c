
// Members that the classes of CoreManagedWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	unsafe partial class NativeCallbackHolder
	{
		private unsafe void call(Garrimex.Util.NativeDrmStateRecordHandle* stateRecord)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDrmStateRecord(stateRecord));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class NativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajk* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class GlobalProfileBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstGlobalProfile, DotNetApiInterface.IGlobalProfile> GetOwnedData()
		{
			Garrimex.Util.ajq owner;
			return new SharedGlobalProfileOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class LogSystemBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajl* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class WLogSystem
	{
		global::DotNetApiInterface.ALogSystemConfig global::DotNetApiInterface.ILogSystem.GetConfig()
		{
			throw new System.NotSupportedException("WLogSystem.GetConfig: the native core gives no function for it");
		}

		global::DotNetApiInterface.ALogSystemSettings global::DotNetApiInterface.ILogSystem.GetSettings()
		{
			throw new System.NotSupportedException("WLogSystem.GetSettings: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ILogSystem.Log(global::DotNetApiInterface.Enums.LogSeverity severity, global::DotNetApiInterface.IGarrimexError error)
		{
			throw new System.NotSupportedException("WLogSystem.Log: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogEvent(string eventName, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			throw new System.NotSupportedException("WLogSystem.LogEvent: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogMetric(string eventName, double value, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			throw new System.NotSupportedException("WLogSystem.LogMetric: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogMetric(string eventName, global::System.UInt32 count, double avg, double min, double max, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			throw new System.NotSupportedException("WLogSystem.LogMetric: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogPageView(string pageName, global::System.TimeSpan duration, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			throw new System.NotSupportedException("WLogSystem.LogPageView: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.SendLogs(global::DotNetApiInterface.IProgressProvider icp)
		{
			throw new System.NotSupportedException("WLogSystem.SendLogs: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ILogSystem.SetDeviceModelInfo(string deviceModel, global::System.Collections.Generic.KeyValuePair<global::System.UInt32, global::System.UInt32> deviceScreenResolution)
		{
			throw new System.NotSupportedException("WLogSystem.SetDeviceModelInfo: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ILogSystem.SetDeviceNetworkInfo(string deviceNetwork)
		{
			throw new System.NotSupportedException("WLogSystem.SetDeviceNetworkInfo: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ILogSystem.SetDeviceOsInfo(string deviceOsVersion, string deviceLanguage, string deviceLocale)
		{
			throw new System.NotSupportedException("WLogSystem.SetDeviceOsInfo: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ILogSystem.SetSettings(global::DotNetApiInterface.ALogSystemSettings settings)
		{
			throw new System.NotSupportedException("WLogSystem.SetSettings: the native core gives no function for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class VersionSentinelBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajm* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class VersionSentinelBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstVersionSentinel, DotNetApiInterface.IVersionSentinel> GetOwnedData()
		{
			Garrimex.Util.ajr owner;
			return new SharedVersionSentinelOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class NativeSettingsBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajn* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class ReadLockableBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajo* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class ReadLockedGlobalProfile : DotNetApiInterface.IConstGlobalProfile
	{
		public unsafe ReadLockedGlobalProfile(Garrimex.Util.ajo* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstGlobalProfile GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class WriteLockableBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajp* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class WriteLockedGlobalProfile : DotNetApiInterface.IGlobalProfile
	{
		public unsafe WriteLockedGlobalProfile(Garrimex.Util.ajp* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IGlobalProfile GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class SharedGlobalProfileBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajq* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 0x1cu);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class SharedGlobalProfileOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstGlobalProfile> GetReadLock()
		{
			Garrimex.Util.ajo nativeLock;
			return new ReadLockedGlobalProfile(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IGlobalProfile> GetWriteLock()
		{
			Garrimex.Util.ajp nativeLock;
			return new WriteLockedGlobalProfile(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class SharedVersionSentinelBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ajr* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 0x1cu);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	unsafe partial class SharedVersionSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstVersionSentinel> GetReadLock()
		{
			Garrimex.Util.VersionSentinelReadLock nativeLock;
			return new ReadLockedVersionSentinel(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IVersionSentinel> GetWriteLock()
		{
			Garrimex.Util.VersionSentinelWriteLock nativeLock;
			return new WriteLockedVersionSentinel(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
