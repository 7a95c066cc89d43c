using Enums = DotNetApiInterface.Enums;
using DotNetApiInterface;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

// Members that the classes of managed.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeObjectBase2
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
	partial class PolicySentinelBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstPolicySentinel, IPolicySentinel> GetOwnedData()
		{
			throw new System.NotSupportedException("PolicySentinelBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeHandleBase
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
	partial class ConstSharedOwnerWrapper
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.PolicyState, APolicySentinelData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstSharedOwnerWrapper.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeSharedHandle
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
	partial class SharedOwnerWrapper
	{
		public virtual DotNetApiInterface.ILockedObject<IConstPolicySentinel> GetReadLock()
		{
			throw new System.NotSupportedException("SharedOwnerWrapper.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IPolicySentinel> GetWriteLock()
		{
			throw new System.NotSupportedException("SharedOwnerWrapper.GetWriteLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeLockedHandle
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
	partial class LockedStateRecordWrapper
	{
		public unsafe LockedStateRecordWrapper(Garrimex.Util.ans* p, IConstSharedOwner<IStateRecord<Enums.PolicyState, APolicySentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<Enums.PolicyState, APolicySentinelData> GetObject()
		{
			throw new System.NotSupportedException("LockedStateRecordWrapper.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class StateRecordWrapper
	{
		public unsafe StateRecordWrapper(Garrimex.Util.ant* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<Enums.PolicyState, APolicySentinelData>> deleg)
		{
			throw new System.NotSupportedException("StateRecordWrapper.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("StateRecordWrapper.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeWriteLockHandle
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
	partial class LockedPolicySentinelWrapper
	{
		public unsafe LockedPolicySentinelWrapper(Garrimex.Util.anu* p, ISharedOwner<IConstPolicySentinel, IPolicySentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual IPolicySentinel GetObject()
		{
			throw new System.NotSupportedException("LockedPolicySentinelWrapper.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeReadLockHandle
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
	partial class LockedConstPolicySentinelWrapper
	{
		public unsafe LockedConstPolicySentinelWrapper(Garrimex.Util.anv* p, IConstSharedOwner<IConstPolicySentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstPolicySentinel GetObject()
		{
			throw new System.NotSupportedException("LockedConstPolicySentinelWrapper.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ProgressCallbackHolder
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
	partial class NativeAccessHandle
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
	partial class RecentsWallTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstRecentsWall, IRecentsWall> GetOwnedData()
		{
			throw new System.NotSupportedException("RecentsWallTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeActivityHandle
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
	partial class ActivityWallTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstActivityWall, IActivityWall> GetOwnedData()
		{
			throw new System.NotSupportedException("ActivityWallTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ActivityGroupSet
	{
		public unsafe ActivityGroupSet(Garrimex.Util.aqo* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection BeforeElementDeleted(DotNetApiInterface.TEventDelegate<AActivityGroup> deleg)
		{
			throw new System.NotSupportedException("ActivityGroupSet.BeforeElementDeleted: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnElementInserted(DotNetApiInterface.TEventDelegate<AActivityGroup> deleg)
		{
			throw new System.NotSupportedException("ActivityGroupSet.OnElementInserted: the native core gives no accessor for it");
		}
	}
}
