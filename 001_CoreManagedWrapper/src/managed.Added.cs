using Enums = DotNetApiInterface.Enums;
using DotNetApiInterface;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

// Members that the classes of managed.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeObjectBase2
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.anp* p = this.nativeObject;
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
	unsafe partial class PolicySentinelBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstPolicySentinel, IPolicySentinel> GetOwnedData()
		{
			Garrimex.Util.anr owner;
			return new SharedOwnerWrapper(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.anq* p = this.nativeObject;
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
	unsafe partial class ConstSharedOwnerWrapper
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.PolicyState, APolicySentinelData>> GetReadLock()
		{
			Garrimex.Util.ans nativeLock;
			return new LockedStateRecordWrapper(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeSharedHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.anr* p = this.nativeObject;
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
	unsafe partial class SharedOwnerWrapper
	{
		public virtual DotNetApiInterface.ILockedObject<IConstPolicySentinel> GetReadLock()
		{
			Garrimex.Util.anv nativeLock;
			return new LockedConstPolicySentinelWrapper(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IPolicySentinel> GetWriteLock()
		{
			Garrimex.Util.anu nativeLock;
			return new LockedPolicySentinelWrapper(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeLockedHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ans* p = this.nativeObject;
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
	unsafe partial class LockedStateRecordWrapper
	{
		public unsafe LockedStateRecordWrapper(Garrimex.Util.ans* p, IConstSharedOwner<IStateRecord<Enums.PolicyState, APolicySentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<Enums.PolicyState, APolicySentinelData> GetObject()
		{
			return new StateRecordWrapper((Garrimex.Util.ant*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class StateRecordWrapper
	{
		public unsafe StateRecordWrapper(Garrimex.Util.ant* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<Enums.PolicyState, APolicySentinelData>> deleg)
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
	unsafe partial class NativeWriteLockHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.anu* p = this.nativeObject;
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
	unsafe partial class LockedPolicySentinelWrapper : IPolicySentinel
	{
		public unsafe LockedPolicySentinelWrapper(Garrimex.Util.anu* p, ISharedOwner<IConstPolicySentinel, IPolicySentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual IPolicySentinel GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeReadLockHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.anv* p = this.nativeObject;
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
	unsafe partial class LockedConstPolicySentinelWrapper : IConstPolicySentinel
	{
		public unsafe LockedConstPolicySentinelWrapper(Garrimex.Util.anv* p, IConstSharedOwner<IConstPolicySentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstPolicySentinel GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ProgressCallbackHolder
	{
		private unsafe void call(Garrimex.Util.ant* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new StateRecordWrapper(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeAccessHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.aqm* p = this.nativeObject;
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
	unsafe partial class RecentsWallTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstRecentsWall, IRecentsWall> GetOwnedData()
		{
			Garrimex.Util.aqr owner;
			return new RecentsWallSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeActivityHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.aqn* p = this.nativeObject;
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
	unsafe partial class ActivityWallTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstActivityWall, IActivityWall> GetOwnedData()
		{
			Garrimex.Util.aqs owner;
			return new ActivityWallSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ActivityGroupSet
	{
		public unsafe ActivityGroupSet(Garrimex.Util.aqo* obj) : base(obj)
		{
			this.Items = Module1.Set_Items<AActivityGroup>(obj);
			this.Count = (uint)this.Items.Count;
		}

		public unsafe virtual DotNetApiInterface.IConnection BeforeElementDeleted(DotNetApiInterface.TEventDelegate<AActivityGroup> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Set_BeforeElementDeleted((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnElementInserted(DotNetApiInterface.TEventDelegate<AActivityGroup> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Set_OnElementInserted((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
