using System;
using DotNetApiInterface;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;

// Members that the classes of CoreManagedWrapper_auto.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class NativeObjectWrapper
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
	unsafe partial class WriteLockedVersionSentinel : DotNetApiInterface.IVersionSentinel
	{
		public unsafe WriteLockedVersionSentinel(Garrimex.Util.VersionSentinelWriteLock* p, ISharedOwner<IConstVersionSentinel, IVersionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IVersionSentinel GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ConstNativeObjectWrapper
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
	unsafe partial class ReadLockedVersionSentinel : DotNetApiInterface.IConstVersionSentinel
	{
		public unsafe ReadLockedVersionSentinel(Garrimex.Util.VersionSentinelReadLock* p, IConstSharedOwner<IConstVersionSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstVersionSentinel GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class WriteLockedGlobalProfile2 : DotNetApiInterface.IGlobalProfile
	{
		public unsafe WriteLockedGlobalProfile2(Garrimex.Util.ajp* p, ISharedOwner<IConstGlobalProfile, IGlobalProfile> owner) : base(p)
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
	unsafe partial class ReadLockedGlobalProfile2 : DotNetApiInterface.IConstGlobalProfile
	{
		public unsafe ReadLockedGlobalProfile2(Garrimex.Util.ajo* p, IConstSharedOwner<IConstGlobalProfile> owner) : base(p)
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
	unsafe partial class NetworkSentinelHandle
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
	unsafe partial class TransactionBridgeNetworkSentinel
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstNetworkSentinel, INetworkSentinel> GetOwnedData()
		{
			Garrimex.Util.NetworkSentinelOwner owner;
			return new SharedOwnerNetworkSentinel(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeStateRecordWrapper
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
	unsafe partial class ConstSharedOwnerNetworkStates
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<NetworkState, ANetworkSentinelData>> GetReadLock()
		{
			Garrimex.Util.NetworkStatesReadLock nativeLock;
			return new ReadLockedStateRecord(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeSharedOwnerHandle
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
	unsafe partial class SharedOwnerNetworkSentinel
	{
		public virtual DotNetApiInterface.ILockedObject<IConstNetworkSentinel> GetReadLock()
		{
			Garrimex.Util.NetworkSentinelReadLock nativeLock;
			return new ReadLockedNetworkSentinel(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<INetworkSentinel> GetWriteLock()
		{
			Garrimex.Util.NetworkSentinelWriteLock nativeLock;
			return new WriteLockedNetworkSentinel(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeLockedObjectWrapper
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
	unsafe partial class ReadLockedStateRecord
	{
		public unsafe ReadLockedStateRecord(Garrimex.Util.NetworkStatesReadLock* p, IConstSharedOwner<IStateRecord<NetworkState, ANetworkSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<NetworkState, ANetworkSentinelData> GetObject()
		{
			return new StateRecordAdapter((Garrimex.Util.NetworkStatesRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class StateRecordAdapter
	{
		public unsafe StateRecordAdapter(Garrimex.Util.NetworkStatesRecord* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<NetworkState, ANetworkSentinelData>> deleg)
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
	unsafe partial class NativeLockedSentinelWrapper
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
	unsafe partial class WriteLockedNetworkSentinel : DotNetApiInterface.INetworkSentinel
	{
		public unsafe WriteLockedNetworkSentinel(Garrimex.Util.NetworkSentinelWriteLock* p, ISharedOwner<IConstNetworkSentinel, INetworkSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.INetworkSentinel GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeConstOwnerWrapper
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
	unsafe partial class ReadLockedNetworkSentinel : DotNetApiInterface.IConstNetworkSentinel
	{
		public unsafe ReadLockedNetworkSentinel(Garrimex.Util.NetworkSentinelReadLock* p, IConstSharedOwner<IConstNetworkSentinel> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstNetworkSentinel GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class TransactionDelegateBridge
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
