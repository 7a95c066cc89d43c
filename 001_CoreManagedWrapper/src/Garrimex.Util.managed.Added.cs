
// Members that the classes of Garrimex.Util.managed.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using std;
	using Garrimex.Util;
	partial class KeyValueDoubleEventBridge
	{
		private unsafe void call(NativeRuntimeEvent* runtimeEvent, double value)
		{
			throw new System.NotSupportedException("KeyValueDoubleEventBridge.call: the native core gives no conversion of its arguments");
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
	partial class AdhocStateEventBridge
	{
		private unsafe void call(NativeRuntimeEvent* runtimeEvent, NativeAdhocStateRecord* record)
		{
			throw new System.NotSupportedException("AdhocStateEventBridge.call: the native core gives no conversion of its arguments");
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
	partial class SharedOwnerBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveStateOwnerHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 0x1cu);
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
	partial class DriveHandlerConstSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> GetReadLock()
		{
			throw new System.NotSupportedException("DriveHandlerConstSharedOwner.GetReadLock: the native core gives no accessor for it");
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
	partial class SharedHandleBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveSharedHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 0x1cu);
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
	partial class DriveHandlerSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstDriveHandler> GetReadLock()
		{
			throw new System.NotSupportedException("DriveHandlerSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IDriveHandler> GetWriteLock()
		{
			throw new System.NotSupportedException("DriveHandlerSharedOwner.GetWriteLock: the native core gives no accessor for it");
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
	partial class LockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveStateLockHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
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
	partial class DriveHandlerReadLock
	{
		public unsafe DriveHandlerReadLock(NativeDriveStateLockHandle* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData> GetObject()
		{
			throw new System.NotSupportedException("DriveHandlerReadLock.GetObject: the native core gives no accessor for it");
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
	partial class DriveHandlerStateRecord
	{
		public unsafe DriveHandlerStateRecord(NativeStateRecordHandle* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DriveHandlerState, DotNetApiInterface.ADriveHandlerData>> deleg)
		{
			throw new System.NotSupportedException("DriveHandlerStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DriveHandlerStateRecord.OnProgressChanged: the native core gives no accessor for it");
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
	partial class WriteLockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveWriteLockHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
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
	partial class DriveHandlerWriteLock
	{
		public unsafe DriveHandlerWriteLock(NativeDriveWriteLockHandle* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IDriveHandler GetObject()
		{
			throw new System.NotSupportedException("DriveHandlerWriteLock.GetObject: the native core gives no accessor for it");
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
	partial class ReadLockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDriveReadLockHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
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
	partial class DriveHandlerReadOnlyLock
	{
		public unsafe DriveHandlerReadOnlyLock(NativeDriveReadLockHandle* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDriveHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstDriveHandler GetObject()
		{
			throw new System.NotSupportedException("DriveHandlerReadOnlyLock.GetObject: the native core gives no accessor for it");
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
	partial class DriveHandlerStateRecordEventBridge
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
	partial class VoidEventBridge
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
	partial class DrmSharedOwnerBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDrmSharedHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 0x1cu);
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
	partial class DrmConstSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> GetReadLock()
		{
			throw new System.NotSupportedException("DrmConstSharedOwner.GetReadLock: the native core gives no accessor for it");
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
	partial class DrmLockedObjectBase
	{
		public virtual unsafe void forceDispose()
		{
			NativeDrmStateLockHandle* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 40u);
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
	partial class DrmReadLock
	{
		public unsafe DrmReadLock(NativeDrmStateLockHandle* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData> GetObject()
		{
			throw new System.NotSupportedException("DrmReadLock.GetObject: the native core gives no accessor for it");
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
	partial class DrmStateRecord
	{
		public unsafe DrmStateRecord(NativeDrmStateRecordHandle* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> deleg)
		{
			throw new System.NotSupportedException("DrmStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DrmStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
