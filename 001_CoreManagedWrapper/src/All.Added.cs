
// Members that the classes of All.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVfWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vf* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class ReadLockedDomainGroupRecord
	{
		public unsafe ReadLockedDomainGroupRecord(Garrimex.Util.vf* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData> GetObject()
		{
			throw new System.NotSupportedException("ReadLockedDomainGroupRecord.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVgWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vg* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class WriteLockedDomainMemberHandler
	{
		public unsafe WriteLockedDomainMemberHandler(Garrimex.Util.vg* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDomainMemberHandler, DotNetApiInterface.IDomainMemberHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IDomainMemberHandler GetObject()
		{
			throw new System.NotSupportedException("WriteLockedDomainMemberHandler.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVhWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vh* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class ReadLockedConstDomainMemberHandler
	{
		public unsafe ReadLockedConstDomainMemberHandler(Garrimex.Util.vh* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDomainMemberHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstDomainMemberHandler GetObject()
		{
			throw new System.NotSupportedException("ReadLockedConstDomainMemberHandler.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeViWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vi* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class WriteLockedDomainHandler
	{
		public unsafe WriteLockedDomainHandler(Garrimex.Util.vi* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDomainHandler, DotNetApiInterface.IDomainHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IDomainHandler GetObject()
		{
			throw new System.NotSupportedException("WriteLockedDomainHandler.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVjWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vj* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class ReadLockedConstDomainHandler
	{
		public unsafe ReadLockedConstDomainHandler(Garrimex.Util.vj* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDomainHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstDomainHandler GetObject()
		{
			throw new System.NotSupportedException("ReadLockedConstDomainHandler.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class DomainGroupStateRecord
	{
		public unsafe DomainGroupStateRecord(Garrimex.Util.NativeGroupStateRecord* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> deleg)
		{
			throw new System.NotSupportedException("DomainGroupStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DomainGroupStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class DomainDeviceStateRecord
	{
		public unsafe DomainDeviceStateRecord(Garrimex.Util.uq* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData>> deleg)
		{
			throw new System.NotSupportedException("DomainDeviceStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DomainDeviceStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class DomainMemberStateEventBridge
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
	partial class DomainHandlerStateEventBridge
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
	partial class DomainDeviceStateEventBridge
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
	partial class DomainGroupStateEventBridge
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
	partial class NativeAdxWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.adx* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(8)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DriveHandlerTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler> GetOwnedData()
		{
			throw new System.NotSupportedException("DriveHandlerTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class AdhocStateRecordMap
	{
		public unsafe AdhocStateRecordMap(Garrimex.Util.ady* obj) : base(obj)
		{
		}
	}
}
