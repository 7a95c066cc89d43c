using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WStateRecords.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class RoamingProfileStateRecord
	{
		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<RoamingProfileState, ARoamingProfileData>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class RoamingProfileEventProxy
	{
		private unsafe void call(NativeRoamingStateBase* state)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapRoamingStateRecord(state));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class UserHandlerStateRecord
	{
		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<UserHandlerState, AUserHandlerData>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class UserHandlerEventProxy
	{
		private unsafe void call(UserHandlerNativeRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapUserHandlerStateRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ContactStateRecord
	{
		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<ContactState, AUserInfo>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ContactEventProxy
	{
		private unsafe void call(ContactNativeRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapContactStateRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ContactStateRecordMap
	{
		public unsafe ContactStateRecordMap(RoamingProfileNativeRecord* obj) : base(obj)
		{
		}

		uint global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>.Count
		{
			get { return (uint)Module1.StateRecordMap_Items<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>>(this.nativeReference).Count; }
		}

		global::System.Collections.Generic.IDictionary<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>> global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>.Items
		{
			get { return Module1.StateRecordMap_Items<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>>(this.nativeReference); }
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ContactStateRecordMapEventProxy
	{
		private unsafe void call(RunTimeID* id, ContactNativeRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(id), Module1.WrapContactStateRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class SmallNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			SmallNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class UserHandlerSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<UserHandlerState, AUserHandlerData>> GetReadLock()
		{
			LargeNativeObject nativeLock;
			return new UserHandlerLockedObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LargeNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			LargeNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class UserHandlerLockedObject
	{
		public unsafe UserHandlerLockedObject(LargeNativeObject* p, IConstSharedOwner<IStateRecord<UserHandlerState, AUserHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<UserHandlerState, AUserHandlerData> GetObject()
		{
			return new UserHandlerStateRecord((UserHandlerNativeRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class SmallContactNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			SmallContactNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ContactSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<ContactState, AUserInfo>> GetReadLock()
		{
			LargeContactNativeObject nativeLock;
			return new ContactLockedObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LargeContactNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			LargeContactNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ContactLockedObject
	{
		public unsafe ContactLockedObject(LargeContactNativeObject* p, IConstSharedOwner<IStateRecord<ContactState, AUserInfo>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<ContactState, AUserInfo> GetObject()
		{
			return new ContactStateRecord((ContactNativeRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ActivityWallNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			ActivityWallNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ActivityWallSharedOwner2
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<ActivityWallState, AActivityWallData>> GetReadLock()
		{
			NativeActivityWall nativeLock;
			return new ActivityWallLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
