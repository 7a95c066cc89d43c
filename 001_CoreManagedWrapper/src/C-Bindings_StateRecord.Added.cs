using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of C-Bindings_StateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class DirectoryNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			DirectoryNativeStruct* p = this.nativeObject;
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
	unsafe partial class LockedDirectoryHandle
	{
		public unsafe LockedDirectoryHandle(DirectoryNativeStruct* p, IConstSharedOwner<IStateRecord<DirectoryState, ADirectoryData> > owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<DirectoryState, ADirectoryData> GetObject()
		{
			return new DirectoryStateRecord((DirectoryChangeArgs*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class FileNativeHandle
	{
		public virtual unsafe void forceDispose()
		{
			FileNativeStruct* p = this.nativeObject;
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
	unsafe partial class LockedFileHandle
	{
		public unsafe LockedFileHandle(FileNativeStruct* p, IConstSharedOwner<IStateRecord<FileState, AFileData> > owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<FileState, AFileData> GetObject()
		{
			return new FileStateRecord((FileChangeArgs*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class FileStateRecord
	{
		public unsafe FileStateRecord(FileChangeArgs* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<FileState, AFileData>> deleg)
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
	unsafe partial class DirectoryStateRecord
	{
		public unsafe DirectoryStateRecord(DirectoryChangeArgs* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DirectoryState, ADirectoryData>> deleg)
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
	unsafe partial class DirectoryStateEventBridge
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
	unsafe partial class FileStateEventBridge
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
	unsafe partial class MembershipStateMap
	{
		public unsafe MembershipStateMap(MembershipStateMapNative* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<TresorMembershipState, AMemberData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class InvitationLinkStateMap
	{
		public unsafe InvitationLinkStateMap(InvitationLinkMapNative* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AInvitationLinkData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class EncryptedLinkStateMap
	{
		public unsafe EncryptedLinkStateMap(EncryptedLinkMapNative* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class LiveLinkStateMap
	{
		public unsafe LiveLinkStateMap(LiveLinkMapNative* obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}
