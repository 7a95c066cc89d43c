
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
				Module1.delete(p, 8u);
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
				Module1.delete(p, 8u);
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
			return Module1.WrapLogSystemConfig(Module1.LogSystem_GetConfig(this.nativeObject));
		}

		global::DotNetApiInterface.ALogSystemSettings global::DotNetApiInterface.ILogSystem.GetSettings()
		{
			return Module1.WrapLogSystemSettings(Module1.LogSystem_GetSettings(this.nativeObject));
		}

		void global::DotNetApiInterface.ILogSystem.Log(global::DotNetApiInterface.Enums.LogSeverity severity, global::DotNetApiInterface.IGarrimexError error)
		{
			std.fp message;
			Module1.ToCppString(&message, error.ErrorString);
			Module1.LogSystem_Log(this.nativeObject, (int)severity, (int)error.ErrorCode, &message);
			Module1.hcd(&message, true, 0u);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogEvent(string eventName, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			Garrimex.Util.ResultBase r;
			std.fp name;
			Module1.ToCppString(&name, eventName);
			std.fp* keys = Module1.ToCppStrings(properties.Keys);
			std.fp* values = Module1.ToCppStrings(properties.Values);
			Module1.LogSystem_LogEvent(&r, this.nativeObject, &name, keys, values, (uint)properties.Count);
			Module1.FreeCppStrings(keys, properties.Count);
			Module1.FreeCppStrings(values, properties.Count);
			Module1.hcd(&name, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogMetric(string eventName, double value, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			Garrimex.Util.ResultBase r;
			std.fp name;
			Module1.ToCppString(&name, eventName);
			std.fp* keys = Module1.ToCppStrings(properties.Keys);
			std.fp* values = Module1.ToCppStrings(properties.Values);
			Module1.LogSystem_LogMetric(&r, this.nativeObject, &name, 1u, value, value, value, keys, values, (uint)properties.Count);
			Module1.FreeCppStrings(keys, properties.Count);
			Module1.FreeCppStrings(values, properties.Count);
			Module1.hcd(&name, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogMetric(string eventName, global::System.UInt32 count, double avg, double min, double max, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			Garrimex.Util.ResultBase r;
			std.fp name;
			Module1.ToCppString(&name, eventName);
			std.fp* keys = Module1.ToCppStrings(properties.Keys);
			std.fp* values = Module1.ToCppStrings(properties.Values);
			Module1.LogSystem_LogMetric(&r, this.nativeObject, &name, count, avg, min, max, keys, values, (uint)properties.Count);
			Module1.FreeCppStrings(keys, properties.Count);
			Module1.FreeCppStrings(values, properties.Count);
			Module1.hcd(&name, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.LogPageView(string pageName, global::System.TimeSpan duration, global::System.Collections.Generic.IDictionary<string, string> properties)
		{
			Garrimex.Util.ResultBase r;
			std.fp name;
			Module1.ToCppString(&name, pageName);
			std.fp* keys = Module1.ToCppStrings(properties.Keys);
			std.fp* values = Module1.ToCppStrings(properties.Values);
			Module1.LogSystem_LogPageView(&r, this.nativeObject, &name, duration.TotalSeconds, keys, values, (uint)properties.Count);
			Module1.FreeCppStrings(keys, properties.Count);
			Module1.FreeCppStrings(values, properties.Count);
			Module1.hcd(&name, true, 0u);
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.ILogSystem.SendLogs(global::DotNetApiInterface.IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.LogSystem_SendLogs(&r, this.nativeObject, Module1.ToNativeProgressProvider(icp)));
		}

		void global::DotNetApiInterface.ILogSystem.SetDeviceModelInfo(string deviceModel, global::System.Collections.Generic.KeyValuePair<global::System.UInt32, global::System.UInt32> deviceScreenResolution)
		{
			std.fp model;
			std.bva resolution;
			Module1.ToCppString(&model, deviceModel);
			Module1.LogSystem_SetDeviceModelInfo(this.nativeObject, &model, Module1.PackKeyValuePair(&resolution, deviceScreenResolution));
			Module1.hcd(&model, true, 0u);
		}

		void global::DotNetApiInterface.ILogSystem.SetDeviceNetworkInfo(string deviceNetwork)
		{
			std.fp network;
			Module1.ToCppString(&network, deviceNetwork);
			Module1.LogSystem_SetDeviceNetworkInfo(this.nativeObject, &network);
			Module1.hcd(&network, true, 0u);
		}

		void global::DotNetApiInterface.ILogSystem.SetDeviceOsInfo(string deviceOsVersion, string deviceLanguage, string deviceLocale)
		{
			std.fp osVersion;
			std.fp language;
			std.fp locale;
			Module1.ToCppString(&osVersion, deviceOsVersion);
			Module1.ToCppString(&language, deviceLanguage);
			Module1.ToCppString(&locale, deviceLocale);
			Module1.LogSystem_SetDeviceOsInfo(this.nativeObject, &osVersion, &language, &locale);
			Module1.hcd(&osVersion, true, 0u);
			Module1.hcd(&language, true, 0u);
			Module1.hcd(&locale, true, 0u);
		}

		void global::DotNetApiInterface.ILogSystem.SetSettings(global::DotNetApiInterface.ALogSystemSettings settings)
		{
			Garrimex.API.LogSystemSettings nativeSettings;
			Module1.LogSystem_SetSettings(this.nativeObject, Module1.WriteLogSystemSettings(&nativeSettings, settings));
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
				Module1.delete(p, 8u);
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
				Module1.delete(p, 8u);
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
				Module1.delete(p, 40u);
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
				Module1.delete(p, 40u);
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
				Module1.delete(p, 0x1cu);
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
				Module1.delete(p, 0x1cu);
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
