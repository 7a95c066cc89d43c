using System;
using DotNetApiInterface;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;

// Members that the classes of CoreManagedWrapper_auto.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.VersionSentinelWriteLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class WriteLockedVersionSentinel
	{
		public unsafe WriteLockedVersionSentinel(Garrimex.Util.VersionSentinelWriteLock* p, ISharedOwner<IConstVersionSentinel, IVersionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IVersionSentinel GetObject()
		{
			throw new System.NotSupportedException("WriteLockedVersionSentinel.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ConstNativeObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.VersionSentinelReadLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ReadLockedVersionSentinel
	{
		public unsafe ReadLockedVersionSentinel(Garrimex.Util.VersionSentinelReadLock* p, IConstSharedOwner<IConstVersionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstVersionSentinel GetObject()
		{
			throw new System.NotSupportedException("ReadLockedVersionSentinel.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class WriteLockedGlobalProfile2
	{
		public unsafe WriteLockedGlobalProfile2(Garrimex.Util.ajp* p, ISharedOwner<IConstGlobalProfile, IGlobalProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IGlobalProfile GetObject()
		{
			throw new System.NotSupportedException("WriteLockedGlobalProfile2.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ReadLockedGlobalProfile2
	{
		public unsafe ReadLockedGlobalProfile2(Garrimex.Util.ajo* p, IConstSharedOwner<IConstGlobalProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstGlobalProfile GetObject()
		{
			throw new System.NotSupportedException("ReadLockedGlobalProfile2.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NetworkSentinelHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NetworkSentinelBridge* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 8);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class TransactionBridgeNetworkSentinel
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstNetworkSentinel, INetworkSentinel> GetOwnedData()
		{
			throw new System.NotSupportedException("TransactionBridgeNetworkSentinel.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeStateRecordWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NetworkStatesConstOwner* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ConstSharedOwnerNetworkStates
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<NetworkState, ANetworkSentinelData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstSharedOwnerNetworkStates.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeSharedOwnerHandle
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NetworkSentinelOwner* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class SharedOwnerNetworkSentinel
	{
		public virtual DotNetApiInterface.ILockedObject<IConstNetworkSentinel> GetReadLock()
		{
			throw new System.NotSupportedException("SharedOwnerNetworkSentinel.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<INetworkSentinel> GetWriteLock()
		{
			throw new System.NotSupportedException("SharedOwnerNetworkSentinel.GetWriteLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeLockedObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NetworkStatesReadLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ReadLockedStateRecord
	{
		public unsafe ReadLockedStateRecord(Garrimex.Util.NetworkStatesReadLock* p, IConstSharedOwner<IStateRecord<NetworkState, ANetworkSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<NetworkState, ANetworkSentinelData> GetObject()
		{
			throw new System.NotSupportedException("ReadLockedStateRecord.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class StateRecordAdapter
	{
		public unsafe StateRecordAdapter(Garrimex.Util.NetworkStatesRecord* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<NetworkState, ANetworkSentinelData>> deleg)
		{
			throw new System.NotSupportedException("StateRecordAdapter.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("StateRecordAdapter.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeLockedSentinelWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NetworkSentinelWriteLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class WriteLockedNetworkSentinel
	{
		public unsafe WriteLockedNetworkSentinel(Garrimex.Util.NetworkSentinelWriteLock* p, ISharedOwner<IConstNetworkSentinel, INetworkSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.INetworkSentinel GetObject()
		{
			throw new System.NotSupportedException("WriteLockedNetworkSentinel.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeConstOwnerWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NetworkSentinelReadLock* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				CoreManagedWrapper_manual.MemoryManagerDelegatesHolder.UnmanagedDeleteDel(p, 40);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ReadLockedNetworkSentinel
	{
		public unsafe ReadLockedNetworkSentinel(Garrimex.Util.NetworkSentinelReadLock* p, IConstSharedOwner<IConstNetworkSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstNetworkSentinel GetObject()
		{
			throw new System.NotSupportedException("ReadLockedNetworkSentinel.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class TransactionDelegateBridge
	{
		private unsafe void call(Garrimex.Util.NetworkStatesRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new StateRecordAdapter(record));
			}
		}
	}
}
