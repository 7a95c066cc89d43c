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
