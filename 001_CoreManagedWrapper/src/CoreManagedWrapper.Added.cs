
// Members that the classes of CoreManagedWrapper.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	partial class NativeCallbackHolder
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
	partial class NativeObjectBase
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
	partial class GlobalProfileBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstGlobalProfile, DotNetApiInterface.IGlobalProfile> GetOwnedData()
		{
			throw new System.NotSupportedException("GlobalProfileBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	partial class LogSystemBase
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
	partial class WLogSystem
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
	partial class VersionSentinelBase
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
	partial class VersionSentinelBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstVersionSentinel, DotNetApiInterface.IVersionSentinel> GetOwnedData()
		{
			throw new System.NotSupportedException("VersionSentinelBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	partial class NativeSettingsBase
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
	partial class ReadLockableBase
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
	partial class ReadLockedGlobalProfile
	{
		public unsafe ReadLockedGlobalProfile(Garrimex.Util.ajo* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstGlobalProfile GetObject()
		{
			throw new System.NotSupportedException("ReadLockedGlobalProfile.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	partial class WriteLockableBase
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
	partial class WriteLockedGlobalProfile
	{
		public unsafe WriteLockedGlobalProfile(Garrimex.Util.ajp* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IGlobalProfile GetObject()
		{
			throw new System.NotSupportedException("WriteLockedGlobalProfile.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	partial class SharedGlobalProfileBase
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
	partial class SharedGlobalProfileOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstGlobalProfile> GetReadLock()
		{
			throw new System.NotSupportedException("SharedGlobalProfileOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IGlobalProfile> GetWriteLock()
		{
			throw new System.NotSupportedException("SharedGlobalProfileOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	partial class SharedVersionSentinelBase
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
	partial class SharedVersionSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstVersionSentinel> GetReadLock()
		{
			throw new System.NotSupportedException("SharedVersionSentinelOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IVersionSentinel> GetWriteLock()
		{
			throw new System.NotSupportedException("SharedVersionSentinelOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
