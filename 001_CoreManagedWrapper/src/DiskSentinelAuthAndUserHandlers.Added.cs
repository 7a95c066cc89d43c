using System;
using System.Runtime.InteropServices;

// Members that the classes of DiskSentinelAuthAndUserHandlers.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeObjectBase5
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.btz* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.DestroyBtzAndFree(p, 1u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class WDiskSentinel
	{
		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IDiskSentinel.IsAssocDirDeleted(out bool result)
		{
			Garrimex.Util.ResultBase r;
			bool deleted;
			Module1.DiskSentinel_IsAssocDirDeleted(&r, this.nativeObject, &deleted);
			result = deleted;
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IDiskSentinel.IsDiskNearlyFull(out bool result)
		{
			Garrimex.Util.ResultBase r;
			bool full;
			Module1.DiskSentinel_IsDiskNearlyFull(&r, this.nativeObject, &full);
			result = full;
			return Module1.WrapResult(&r);
		}

		global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.DiskState, global::DotNetApiInterface.ADiskSentinelData>> global::DotNetApiInterface.IStateRecordedObject<global::DotNetApiInterface.Enums.DiskState, global::DotNetApiInterface.ADiskSentinelData>.GetStateRecord()
		{
			Garrimex.Util.bua owner;
			return new DiskSentinelOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeRecordBase2
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bua* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DiskSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> GetReadLock()
		{
			Garrimex.Util.bub nativeLock;
			return new LockedStateRecord(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeLargeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bub* p = this.nativeObject;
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
	unsafe partial class LockedStateRecord
	{
		public unsafe LockedStateRecord(Garrimex.Util.bub* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData> GetObject()
		{
			return new StateRecordWrapper3((Garrimex.Util.buc*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class StateRecordWrapper3
	{
		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState, DotNetApiInterface.ADiskSentinelData>> deleg)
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
	unsafe partial class EventDelegateBridge2
	{
		private unsafe void call(Garrimex.Util.buc* A_0)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDiskStateRecord(A_0));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeHandleBase4
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bwt* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.DestroyBwtAndFree(p, 1u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class AuthHandlerTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstAuthHandler, DotNetApiInterface.IAuthHandler> GetOwnedData()
		{
			Garrimex.Util.NativeAuthHandle owner;
			return new AuthHandleSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class UserHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bwu* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.DestroyBwuAndFree(p, 1u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class UserTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUserHandler, DotNetApiInterface.IUserHandler> GetOwnedData()
		{
			Garrimex.Util.NativeUserHandle owner;
			return new UserHandleSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeAuthHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bwv* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class AuthStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AuthState,DotNetApiInterface.AAuthHandlerData>> GetReadLock()
		{
			Garrimex.Util.NativeAuthStateRecord nativeLock;
			return new AuthStateRecordLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
