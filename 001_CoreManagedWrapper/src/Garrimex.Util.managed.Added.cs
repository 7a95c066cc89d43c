
// Members that the classes of Garrimex.Util.managed.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class KeyValueDoubleEventBridge
	{
		private unsafe void call(NativeRuntimeEvent* runtimeEvent, double value)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new KeyValuePair<DotNetApiInterface.IRuntimeId, string>(new WRuntimeId(Module1.RuntimeEvent_GetId(runtimeEvent)), Module1.ReadCppString(Module1.RuntimeEvent_GetName(runtimeEvent))), value);
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class AdhocStateEventBridge
	{
		private unsafe void call(NativeRuntimeEvent* runtimeEvent, NativeAdhocStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new KeyValuePair<DotNetApiInterface.IRuntimeId, string>(new WRuntimeId(Module1.RuntimeEvent_GetId(runtimeEvent)), Module1.ReadCppString(Module1.RuntimeEvent_GetName(runtimeEvent))), Module1.WrapAdhocData(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class SharedOwnerBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveStateOwnerHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 0x1cu);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerConstSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> GetReadLock()
		{
			NativeDriveStateLockHandle nativeLock;
			return new DriveHandlerReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class SharedHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveSharedHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 0x1cu);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstDriveHandler> GetReadLock()
		{
			NativeDriveReadLockHandle nativeLock;
			return new DriveHandlerReadOnlyLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IDriveHandler> GetWriteLock()
		{
			NativeDriveWriteLockHandle nativeLock;
			return new DriveHandlerWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class LockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveStateLockHandle* p = this.nativeObject;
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
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerReadLock
	{
		public unsafe DriveHandlerReadLock(NativeDriveStateLockHandle* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData> GetObject()
		{
			return new DriveHandlerStateRecord((NativeStateRecordHandle*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerStateRecord
	{
		public unsafe DriveHandlerStateRecord(NativeStateRecordHandle* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> deleg)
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
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class WriteLockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveWriteLockHandle* p = this.nativeObject;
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
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerWriteLock : DotNetApiInterface.IDriveHandler
	{
		public unsafe DriveHandlerWriteLock(NativeDriveWriteLockHandle* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IDriveHandler GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class ReadLockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveReadLockHandle* p = this.nativeObject;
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
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerReadOnlyLock : DotNetApiInterface.IConstDriveHandler
	{
		public unsafe DriveHandlerReadOnlyLock(NativeDriveReadLockHandle* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDriveHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstDriveHandler GetObject()
		{
			return this;
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DriveHandlerStateRecordEventBridge
	{
		private unsafe void call(NativeStateRecordHandle* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapDriveHandlerRecord(record));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class VoidEventBridge
	{
		private unsafe void call()
		{
			if (this.realDelegate != null)
			{
				this.realDelegate();
			}
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DrmSharedOwnerBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDrmSharedHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 0x1cu);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DrmConstSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> GetReadLock()
		{
			NativeDrmStateLockHandle nativeLock;
			return new DrmReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DrmLockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDrmStateLockHandle* p = this.nativeObject;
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
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DrmReadLock
	{
		public unsafe DrmReadLock(NativeDrmStateLockHandle* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData> GetObject()
		{
			return new DrmStateRecord((NativeDrmStateRecordHandle*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	unsafe partial class DrmStateRecord
	{
		public unsafe DrmStateRecord(NativeDrmStateRecordHandle* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> deleg)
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
