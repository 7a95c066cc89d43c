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
	unsafe partial class NativeDisposableWrapper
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
	unsafe partial class LockedFragmentWrapper
	{
		public unsafe LockedFragmentWrapper(Garrimex.Util.rk* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public unsafe virtual IAdditionalDataFragment GetObject()
		{
			return new WAdditionalDataFragment(this.nativeObject);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeOwnerWrapper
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
	unsafe partial class SharedOwnerWrapper2
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDeviceProfile> GetReadLock()
		{
			Garrimex.Util.rn nativeLock;
			return new ReadLockedProfileWrapper(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IDeviceProfile> GetWriteLock()
		{
			Garrimex.Util.rm nativeLock;
			return new LockedDeviceProfileWrapper(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeFragmentWrapper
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
	unsafe partial class LockedDeviceProfileWrapper : IDeviceProfile
	{
		public unsafe LockedDeviceProfileWrapper(Garrimex.Util.rm* p, ISharedOwner<IConstDeviceProfile, IDeviceProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual IDeviceProfile GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeProfileWrapper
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
	unsafe partial class ReadLockedProfileWrapper : IConstDeviceProfile
	{
		public unsafe ReadLockedProfileWrapper(Garrimex.Util.rn* p, IConstSharedOwner<IConstDeviceProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstDeviceProfile GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeRuntimeHandleWrapper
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
	unsafe partial class TransactionBridgeHandle
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDomainHandler, IDomainHandler> GetOwnedData()
		{
			NativeDomainHandle owner;
			return new DomainHandleOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeMemberHandleWrapper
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
	unsafe partial class MemberTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDomainMemberHandler, IDomainMemberHandler> GetOwnedData()
		{
			NativeDomainMemberHandle owner;
			return new DomainMemberHandleOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DomainGroupStateMap
	{
		public unsafe DomainGroupStateMap(Garrimex.Util.ul* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<Enums.DomainGroupState, ADomainGroupData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DomainMemberStateMap
	{
		public unsafe DomainMemberStateMap(Garrimex.Util.um* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DomainDeviceStateMap
	{
		public unsafe DomainDeviceStateMap(Garrimex.Util.un* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeStateRecordWrapper2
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
	unsafe partial class SharedStateRecordOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>> GetReadLock()
		{
			NativeDomainMemberState nativeLock;
			return new DomainMemberStateLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DeviceStateCallback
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
	unsafe partial class RuntimeIdDoubleCallback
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
	unsafe partial class NativeHandlerStateWrapper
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
	unsafe partial class HandlerStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.DomainHandlerState, ADomainHandlerData>> GetReadLock()
		{
			NativeDomainHandlerState nativeLock;
			return new DomainHandlerStateLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
