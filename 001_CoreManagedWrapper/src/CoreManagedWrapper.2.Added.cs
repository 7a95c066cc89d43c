using System;
using System.Runtime.InteropServices;

// Members that the classes of CoreManagedWrapper.2.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeObjectBase5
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
	partial class WDiskSentinel
	{
		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IDiskSentinel.IsAssocDirDeleted(out bool result)
		{
			throw new System.NotSupportedException("WDiskSentinel.IsAssocDirDeleted: the native core gives no function for it");
		}

		global::DotNetApiInterface.IGarrimexError global::DotNetApiInterface.IDiskSentinel.IsDiskNearlyFull(out bool result)
		{
			throw new System.NotSupportedException("WDiskSentinel.IsDiskNearlyFull: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.DiskState, global::DotNetApiInterface.ADiskSentinelData>> global::DotNetApiInterface.IStateRecordedObject<global::DotNetApiInterface.Enums.DiskState, global::DotNetApiInterface.ADiskSentinelData>.GetStateRecord()
		{
			throw new System.NotSupportedException("WDiskSentinel.GetStateRecord: the native core gives no function for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeRecordBase2
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bua* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DiskSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> GetReadLock()
		{
			throw new System.NotSupportedException("DiskSentinelOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeLargeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bub* p = this.nativeObject;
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
	partial class LockedStateRecord
	{
		public unsafe LockedStateRecord(Garrimex.Util.bub* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState,DotNetApiInterface.ADiskSentinelData> GetObject()
		{
			throw new System.NotSupportedException("LockedStateRecord.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class StateRecordWrapper3
	{
		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState, DotNetApiInterface.ADiskSentinelData>> deleg)
		{
			throw new System.NotSupportedException("StateRecordWrapper3.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("StateRecordWrapper3.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class EventDelegateBridge2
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
	partial class NativeHandleBase4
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
	partial class AuthHandlerTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstAuthHandler, DotNetApiInterface.IAuthHandler> GetOwnedData()
		{
			throw new System.NotSupportedException("AuthHandlerTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class UserHandleBase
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
	partial class UserTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUserHandler, DotNetApiInterface.IUserHandler> GetOwnedData()
		{
			throw new System.NotSupportedException("UserTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeAuthHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.bwv* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class AuthStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AuthState,DotNetApiInterface.AAuthHandlerData>> GetReadLock()
		{
			throw new System.NotSupportedException("AuthStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
