using System;
using System.Collections.Generic;
using Garrimex.Util;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using DotNetApiInterface;
using CoreManagedWrapper;

// Members that the classes of CoreManaged.hpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeDisposableWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.rk* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.rk));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LockedFragmentWrapper
	{
		public unsafe LockedFragmentWrapper(Garrimex.Util.rk* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeOwnerWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.rl* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.rl));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeFragmentWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.rm* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.rm));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LockedDeviceProfileWrapper
	{
		public unsafe LockedDeviceProfileWrapper(Garrimex.Util.rm* p, ISharedOwner<IConstDeviceProfile, IDeviceProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeProfileWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.rn* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.rn));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ReadLockedProfileWrapper
	{
		public unsafe ReadLockedProfileWrapper(Garrimex.Util.rn* p, IConstSharedOwner<IConstDeviceProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeRuntimeHandleWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.uj* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.uj));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeMemberHandleWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.uk* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.uk));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DomainGroupStateMap
	{
		public unsafe DomainGroupStateMap(Garrimex.Util.ul* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DomainMemberStateMap
	{
		public unsafe DomainMemberStateMap(Garrimex.Util.um* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DomainDeviceStateMap
	{
		public unsafe DomainDeviceStateMap(Garrimex.Util.un* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeStateRecordWrapper2
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.uo* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.uo));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeHandlerStateWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.us* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, (uint)sizeof(Garrimex.Util.us));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
