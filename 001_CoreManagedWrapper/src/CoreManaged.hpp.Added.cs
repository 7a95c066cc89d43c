using Enums = DotNetApiInterface.Enums;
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

		public virtual IAdditionalDataFragment GetObject()
		{
			throw new System.NotSupportedException("LockedFragmentWrapper.GetObject: the native core gives no accessor for it");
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
	partial class SharedOwnerWrapper2
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDeviceProfile> GetReadLock()
		{
			throw new System.NotSupportedException("SharedOwnerWrapper2.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IDeviceProfile> GetWriteLock()
		{
			throw new System.NotSupportedException("SharedOwnerWrapper2.GetWriteLock: the native core gives no accessor for it");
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

		public virtual IDeviceProfile GetObject()
		{
			throw new System.NotSupportedException("LockedDeviceProfileWrapper.GetObject: the native core gives no accessor for it");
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

		public virtual IConstDeviceProfile GetObject()
		{
			throw new System.NotSupportedException("ReadLockedProfileWrapper.GetObject: the native core gives no accessor for it");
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
	partial class TransactionBridgeHandle
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDomainHandler, IDomainHandler> GetOwnedData()
		{
			throw new System.NotSupportedException("TransactionBridgeHandle.GetOwnedData: the native core gives no accessor for it");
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
	partial class MemberTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDomainMemberHandler, IDomainMemberHandler> GetOwnedData()
		{
			throw new System.NotSupportedException("MemberTransactionBridge.GetOwnedData: the native core gives no accessor for it");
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
	partial class SharedStateRecordOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>> GetReadLock()
		{
			throw new System.NotSupportedException("SharedStateRecordOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DeviceStateCallback
	{
		private unsafe void call(Garrimex.Util.RunTimeID* A_0, Garrimex.Util.uq* A_1)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(A_0), Module1.WrapDomainDeviceRecord(A_1));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	partial class RuntimeIdDoubleCallback
	{
		private unsafe void call(Garrimex.Util.RunTimeID* A_0, double A_1)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(A_0), A_1);
			}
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

namespace CoreManagedWrapper
{
	partial class HandlerStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.DomainHandlerState, ADomainHandlerData>> GetReadLock()
		{
			throw new System.NotSupportedException("HandlerStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
