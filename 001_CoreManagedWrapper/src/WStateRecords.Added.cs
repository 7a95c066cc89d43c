using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WStateRecords.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class RoamingProfileStateRecord
	{
		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<RoamingProfileState, ARoamingProfileData>> deleg)
		{
			throw new System.NotSupportedException("RoamingProfileStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("RoamingProfileStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class RoamingProfileEventProxy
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
	partial class UserHandlerStateRecord
	{
		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<UserHandlerState, AUserHandlerData>> deleg)
		{
			throw new System.NotSupportedException("UserHandlerStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("UserHandlerStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class UserHandlerEventProxy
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
	partial class ContactStateRecord
	{
		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<ContactState, AUserInfo>> deleg)
		{
			throw new System.NotSupportedException("ContactStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("ContactStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ContactEventProxy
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
	partial class ContactStateRecordMap
	{
		public unsafe ContactStateRecordMap(RoamingProfileNativeRecord* obj) : base(obj)
		{
		}

		uint global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>.Count
		{
			get { throw new System.NotSupportedException("ContactStateRecordMap.Count: the native core gives no function for it"); }
		}

		global::System.Collections.Generic.IDictionary<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>> global::DotNetApiInterface.IConstStateRecordMapWithEvent<global::DotNetApiInterface.IRuntimeId, global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.ContactState, global::DotNetApiInterface.AUserInfo>>.Items
		{
			get { throw new System.NotSupportedException("ContactStateRecordMap.Items: the native core gives no function for it"); }
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ContactStateRecordMapEventProxy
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
	partial class SmallNativeObjectBase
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
	partial class UserHandlerSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<UserHandlerState, AUserHandlerData>> GetReadLock()
		{
			throw new System.NotSupportedException("UserHandlerSharedOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LargeNativeObjectBase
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
	partial class UserHandlerLockedObject
	{
		public unsafe UserHandlerLockedObject(LargeNativeObject* p, IConstSharedOwner<IStateRecord<UserHandlerState, AUserHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<UserHandlerState, AUserHandlerData> GetObject()
		{
			throw new System.NotSupportedException("UserHandlerLockedObject.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class SmallContactNativeObjectBase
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
	partial class ContactSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<ContactState, AUserInfo>> GetReadLock()
		{
			throw new System.NotSupportedException("ContactSharedOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LargeContactNativeObjectBase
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
	partial class ContactLockedObject
	{
		public unsafe ContactLockedObject(LargeContactNativeObject* p, IConstSharedOwner<IStateRecord<ContactState, AUserInfo>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<ContactState, AUserInfo> GetObject()
		{
			throw new System.NotSupportedException("ContactLockedObject.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ActivityWallNativeObjectBase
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
	partial class ActivityWallSharedOwner2
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<ActivityWallState, AActivityWallData>> GetReadLock()
		{
			throw new System.NotSupportedException("ActivityWallSharedOwner2.GetReadLock: the native core gives no accessor for it");
		}
	}
}
