using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of CoreManagedWrapper_cs.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ElementWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeElement* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class AdhocOwnerWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeAdhocOwner* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class FileWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeFile* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DirectoryWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeDirectory* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DrmWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeDrm* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete((void*)p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LockedObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeLockedObject* p = this.nativeObject;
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
	partial class LockedAdhocObject
	{
		public unsafe LockedAdhocObject(Garrimex.Util.NativeLockedObject* p, IConstSharedOwner<IStateRecord<AdhocState, AAdhocData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LockedBatchObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeLockedBatchObject* p = this.nativeObject;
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
	partial class LockedBatchObject
	{
		public unsafe LockedBatchObject(Garrimex.Util.NativeLockedBatchObject* p, IConstSharedOwner<IStateRecord<AdhocState, ABatchAdhocData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}

namespace CoreManagedWrapper
{
	partial class BatchStateRecord
	{
		public unsafe BatchStateRecord(Garrimex.Util.NativeBatchStateRecord* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class AdhocStateRecord
	{
		public unsafe AdhocStateRecord(Garrimex.Util.NativeAdhocStateRecord* obj) : base(obj)
		{
		}
	}
}
