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
	partial class ConstBatchOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<AdhocState, ABatchAdhocData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstBatchOwner.GetReadLock: the native core gives no accessor for it");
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
	partial class ConstAdhocOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<AdhocState, AAdhocData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstAdhocOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class InvalidRelPathEventBridge
	{
		private unsafe void call(Garrimex.API.InvalidRelPath* invalidRelPath)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapInvalidRelPath(invalidRelPath));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	partial class StringDoubleEventBridge
	{
		private unsafe void call(Garrimex.Util.RelPath* path, double progress)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.ReadRelPath(path), progress);
			}
		}
	}
}

namespace CoreManagedWrapper
{
	partial class StringStateRecordEventBridge
	{
		private unsafe void call(Garrimex.Util.RelPath* dataPath, Garrimex.Util.NativeAdhocStateRecord* stateRecord)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.ReadRelPath(dataPath), Module1.WrapAdhocData(stateRecord));
			}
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
	partial class FileOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstFile> GetReadLock()
		{
			throw new System.NotSupportedException("FileOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IFile> GetWriteLock()
		{
			throw new System.NotSupportedException("FileOwner.GetWriteLock: the native core gives no accessor for it");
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
	partial class DirectoryOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDirectory> GetReadLock()
		{
			throw new System.NotSupportedException("DirectoryOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IDirectory> GetWriteLock()
		{
			throw new System.NotSupportedException("DirectoryOwner.GetWriteLock: the native core gives no accessor for it");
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
	partial class DrmOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDrm> GetReadLock()
		{
			throw new System.NotSupportedException("DrmOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IDrm> GetWriteLock()
		{
			throw new System.NotSupportedException("DrmOwner.GetWriteLock: the native core gives no accessor for it");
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

		public virtual IStateRecord<AdhocState, AAdhocData> GetObject()
		{
			throw new System.NotSupportedException("LockedAdhocObject.GetObject: the native core gives no accessor for it");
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

		public virtual IStateRecord<AdhocState, ABatchAdhocData> GetObject()
		{
			throw new System.NotSupportedException("LockedBatchObject.GetObject: the native core gives no accessor for it");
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

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<AdhocState, ABatchAdhocData>> deleg)
		{
			throw new System.NotSupportedException("BatchStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("BatchStateRecord.OnProgressChanged: the native core gives no accessor for it");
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

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<AdhocState, AAdhocData>> deleg)
		{
			throw new System.NotSupportedException("AdhocStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("AdhocStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
