
// Members that the classes of All.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class NativeVfWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vf* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class ReadLockedDomainGroupRecord
	{
		public unsafe ReadLockedDomainGroupRecord(Garrimex.Util.vf* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData> GetObject()
		{
			return new DomainGroupStateRecord((Garrimex.Util.NativeGroupStateRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class NativeVgWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vg* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class WriteLockedDomainMemberHandler : DotNetApiInterface.IDomainMemberHandler
	{
		public unsafe WriteLockedDomainMemberHandler(Garrimex.Util.vg* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDomainMemberHandler, DotNetApiInterface.IDomainMemberHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IDomainMemberHandler GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class NativeVhWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vh* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class ReadLockedConstDomainMemberHandler : DotNetApiInterface.IConstDomainMemberHandler
	{
		public unsafe ReadLockedConstDomainMemberHandler(Garrimex.Util.vh* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDomainMemberHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstDomainMemberHandler GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class NativeViWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vi* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class WriteLockedDomainHandler : DotNetApiInterface.IDomainHandler
	{
		public unsafe WriteLockedDomainHandler(Garrimex.Util.vi* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDomainHandler, DotNetApiInterface.IDomainHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IDomainHandler GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class NativeVjWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vj* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete(p, 40u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class ReadLockedConstDomainHandler : DotNetApiInterface.IConstDomainHandler
	{
		public unsafe ReadLockedConstDomainHandler(Garrimex.Util.vj* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDomainHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstDomainHandler GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class DomainGroupStateRecord
	{
		public unsafe DomainGroupStateRecord(Garrimex.Util.NativeGroupStateRecord* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> deleg)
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
	using System;
	using Garrimex.Util;
	unsafe partial class DomainDeviceStateRecord
	{
		public unsafe DomainDeviceStateRecord(Garrimex.Util.uq* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData>> deleg)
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
	using System;
	using Garrimex.Util;
	unsafe partial class DomainMemberStateEventBridge
	{
		private unsafe void call(Garrimex.Util.NativeMemberStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDomainMemberRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class DomainHandlerStateEventBridge
	{
		private unsafe void call(Garrimex.Util.NativeDomainHandlerStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDomainHandlerRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class DomainDeviceStateEventBridge
	{
		private unsafe void call(Garrimex.Util.uq* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDomainDeviceRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	unsafe partial class DomainGroupStateEventBridge
	{
		private unsafe void call(Garrimex.Util.NativeGroupStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDomainGroupRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class NativeAdxWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.adx* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete(p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DriveHandlerTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler> GetOwnedData()
		{
			Garrimex.Util.NativeDriveSharedHandle owner;
			return new DriveHandlerSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class AdhocStateRecordMap
	{
		public unsafe AdhocStateRecordMap(Garrimex.Util.ady* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<System.Collections.Generic.KeyValuePair<DotNetApiInterface.IRuntimeId, System.String>,DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}
