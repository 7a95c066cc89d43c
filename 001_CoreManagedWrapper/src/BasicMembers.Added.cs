using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of BasicMembers.cs use and do not hold.
namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeConnection
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.Connection* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 4);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeProgressProvider
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ProgressProvider* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 28);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeCloudBrowser
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ee* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeTaskBatch
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ef* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class WTaskBatch
	{
		void global::DotNetApiInterface.ITaskBatch.Interrupt()
		{
			Module1.TaskBatch_Interrupt(this.nativeObject);
		}

		bool global::DotNetApiInterface.ITaskBatch.IsFinished()
		{
			return Module1.TaskBatch_IsFinished(this.nativeObject);
		}

		void global::DotNetApiInterface.ITaskBatch.Join()
		{
			Module1.TaskBatch_Join(this.nativeObject);
		}

		bool global::DotNetApiInterface.ITaskBatch.Join(global::System.TimeSpan timeOut)
		{
			return Module1.TaskBatch_Join(this.nativeObject, timeOut.TotalMilliseconds);
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.ITaskBatch.OnFinished(global::DotNetApiInterface.VoidDelegate eventHandler)
		{
			long connection;
			return Module1.WrapConnection(Module1.TaskBatch_OnFinished((Garrimex.Util.Connection*)&connection, this.nativeObject, eventHandler));
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeFile
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.eg* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class FileTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstFile, IFile> GetOwnedData()
		{
			Garrimex.Util.NativeFile owner;
			return new FileOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeDirectory
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.eh* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class DirectoryTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDirectory, IDirectory> GetOwnedData()
		{
			Garrimex.Util.NativeDirectory owner;
			return new DirectoryOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class NativeDrm
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ei* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class DrmTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDrm, IDrm> GetOwnedData()
		{
			Garrimex.Util.NativeDrm owner;
			return new DrmOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	unsafe partial class InvalidRelPathSet
	{
		public unsafe virtual DotNetApiInterface.IConnection BeforeElementDeleted(DotNetApiInterface.TEventDelegate<InvalidRelPath> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Set_BeforeElementDeleted((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnElementInserted(DotNetApiInterface.TEventDelegate<InvalidRelPath> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Set_OnElementInserted((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
