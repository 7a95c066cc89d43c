using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of C-Bindings_StateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DirectoryNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			DirectoryNativeStruct* p = this.nativeObject;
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
	partial class LockedDirectoryHandle
	{
		public unsafe LockedDirectoryHandle(DirectoryNativeStruct* p, IConstSharedOwner<IStateRecord<DirectoryState, ADirectoryData> > owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<DirectoryState, ADirectoryData> GetObject()
		{
			throw new System.NotSupportedException("LockedDirectoryHandle.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class FileNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			FileNativeStruct* p = this.nativeObject;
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
	partial class LockedFileHandle
	{
		public unsafe LockedFileHandle(FileNativeStruct* p, IConstSharedOwner<IStateRecord<FileState, AFileData> > owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<FileState, AFileData> GetObject()
		{
			throw new System.NotSupportedException("LockedFileHandle.GetObject: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class FileStateRecord
	{
		public unsafe FileStateRecord(FileChangeArgs* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<FileState, AFileData>> deleg)
		{
			throw new System.NotSupportedException("FileStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("FileStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DirectoryStateRecord
	{
		public unsafe DirectoryStateRecord(DirectoryChangeArgs* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DirectoryState, ADirectoryData>> deleg)
		{
			throw new System.NotSupportedException("DirectoryStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DirectoryStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	partial class DirectoryStateEventBridge
	{
		private unsafe void call(DirectoryChangeArgs* args)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new DirectoryStateRecord(args));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	partial class FileStateEventBridge
	{
		private unsafe void call(FileChangeArgs* args)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new FileStateRecord(args));
			}
		}
	}
}

namespace CoreManagedWrapper
{
	partial class MembershipStateMap
	{
		public unsafe MembershipStateMap(MembershipStateMapNative* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class InvitationLinkStateMap
	{
		public unsafe InvitationLinkStateMap(InvitationLinkMapNative* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class EncryptedLinkStateMap
	{
		public unsafe EncryptedLinkStateMap(EncryptedLinkMapNative* obj) : base(obj)
		{
		}
	}
}

namespace CoreManagedWrapper
{
	partial class LiveLinkStateMap
	{
		public unsafe LiveLinkStateMap(LiveLinkMapNative* obj) : base(obj)
		{
		}
	}
}
