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
	}
}

namespace CoreManagedWrapper
{
	partial class StateRecordWrapper
	{
		public unsafe StateRecordWrapper(Garrimex.Util.ant* obj) : base(obj)
		{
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
	partial class ActivityGroupSet
	{
		public unsafe ActivityGroupSet(Garrimex.Util.aqo* obj) : base(obj)
		{
		}
	}
}
