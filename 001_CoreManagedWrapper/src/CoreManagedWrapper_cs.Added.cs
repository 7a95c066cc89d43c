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
	unsafe partial class ElementWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeElement* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ConstBatchOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<AdhocState, ABatchAdhocData>> GetReadLock()
		{
			Garrimex.Util.NativeLockedBatchObject nativeLock;
			return new LockedBatchObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class AdhocOwnerWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeAdhocOwner* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class ConstAdhocOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<AdhocState, AAdhocData>> GetReadLock()
		{
			Garrimex.Util.NativeLockedObject nativeLock;
			return new LockedAdhocObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class InvalidRelPathEventBridge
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
	unsafe partial class StringDoubleEventBridge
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
	unsafe partial class StringStateRecordEventBridge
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
	unsafe partial class FileWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeFile* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class FileOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstFile> GetReadLock()
		{
			Garrimex.Util.NativeFile nativeLock;
			return new ConstFileLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IFile> GetWriteLock()
		{
			Garrimex.Util.NativeFile nativeLock;
			return new FileLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DirectoryWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeDirectory* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DirectoryOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDirectory> GetReadLock()
		{
			Garrimex.Util.NativeDirectory nativeLock;
			return new ConstDirectoryLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IDirectory> GetWriteLock()
		{
			Garrimex.Util.NativeDirectory nativeLock;
			return new DirectoryLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DrmWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeDrm* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class DrmOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDrm> GetReadLock()
		{
			Garrimex.Util.NativeDrm nativeLock;
			return new ConstDrmLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IDrm> GetWriteLock()
		{
			Garrimex.Util.NativeDrm nativeLock;
			return new DrmLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LockedObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeLockedObject* p = this.nativeObject;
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
	unsafe partial class LockedAdhocObject
	{
		public unsafe LockedAdhocObject(Garrimex.Util.NativeLockedObject* p, IConstSharedOwner<IStateRecord<AdhocState, AAdhocData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<AdhocState, AAdhocData> GetObject()
		{
			return new AdhocStateRecord((Garrimex.Util.NativeAdhocStateRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LockedBatchObjectWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.NativeLockedBatchObject* p = this.nativeObject;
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
	unsafe partial class LockedBatchObject
	{
		public unsafe LockedBatchObject(Garrimex.Util.NativeLockedBatchObject* p, IConstSharedOwner<IStateRecord<AdhocState, ABatchAdhocData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<AdhocState, ABatchAdhocData> GetObject()
		{
			return new BatchStateRecord((Garrimex.Util.NativeBatchStateRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class BatchStateRecord
	{
		public unsafe BatchStateRecord(Garrimex.Util.NativeBatchStateRecord* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<AdhocState, ABatchAdhocData>> deleg)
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
	unsafe partial class AdhocStateRecord
	{
		public unsafe AdhocStateRecord(Garrimex.Util.NativeAdhocStateRecord* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<AdhocState, AAdhocData>> deleg)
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
