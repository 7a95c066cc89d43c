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
	}
}

namespace CoreManagedWrapper
{
	partial class StateRecordAdapter
	{
		public unsafe StateRecordAdapter(Garrimex.Util.NetworkStatesRecord* obj) : base(obj)
		{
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
	}
}
