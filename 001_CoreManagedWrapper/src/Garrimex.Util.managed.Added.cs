
// Members that the classes of Garrimex.Util.managed.cs use and do not hold.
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
	}
}
