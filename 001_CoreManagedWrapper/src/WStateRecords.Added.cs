using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WStateRecords.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ContactStateRecordMap
	{
		public unsafe ContactStateRecordMap(RoamingProfileNativeRecord* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class SmallNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			SmallNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LargeNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			LargeNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class UserHandlerLockedObject
	{
		public unsafe UserHandlerLockedObject(LargeNativeObject* p, IConstSharedOwner<IStateRecord<UserHandlerState, AUserHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class SmallContactNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			SmallContactNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LargeContactNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			LargeContactNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ContactLockedObject
	{
		public unsafe ContactLockedObject(LargeContactNativeObject* p, IConstSharedOwner<IStateRecord<ContactState, AUserInfo>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class ActivityWallNativeObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			ActivityWallNativeObject* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				NativeMethods.Delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
