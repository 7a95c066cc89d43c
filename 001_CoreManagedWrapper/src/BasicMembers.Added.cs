using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of BasicMembers.cs use and do not hold.
namespace CoreManagedWrapper
{
	using static Converters;
	partial class NativeConnection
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
	partial class NativeProgressProvider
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
	partial class NativeCloudBrowser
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
	partial class NativeTaskBatch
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
	partial class WTaskBatch
	{
		void global::DotNetApiInterface.ITaskBatch.Interrupt()
		{
			throw new System.NotSupportedException("WTaskBatch.Interrupt: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.ITaskBatch.IsFinished()
		{
			throw new System.NotSupportedException("WTaskBatch.IsFinished: the native core gives no function for it");
		}

		void global::DotNetApiInterface.ITaskBatch.Join()
		{
			throw new System.NotSupportedException("WTaskBatch.Join: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.ITaskBatch.Join(global::System.TimeSpan timeOut)
		{
			throw new System.NotSupportedException("WTaskBatch.Join: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.ITaskBatch.OnFinished(global::DotNetApiInterface.VoidDelegate eventHandler)
		{
			throw new System.NotSupportedException("WTaskBatch.OnFinished: the native core gives no function for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	partial class NativeFile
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
	partial class FileTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstFile, IFile> GetOwnedData()
		{
			throw new System.NotSupportedException("FileTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	partial class NativeDirectory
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
	partial class DirectoryTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDirectory, IDirectory> GetOwnedData()
		{
			throw new System.NotSupportedException("DirectoryTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	partial class NativeDrm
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
	partial class DrmTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstDrm, IDrm> GetOwnedData()
		{
			throw new System.NotSupportedException("DrmTransactionBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}

namespace CoreManagedWrapper
{
	using static Converters;
	partial class InvalidRelPathSet
	{
		public virtual DotNetApiInterface.IConnection BeforeElementDeleted(DotNetApiInterface.TEventDelegate<InvalidRelPath> deleg)
		{
			throw new System.NotSupportedException("InvalidRelPathSet.BeforeElementDeleted: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnElementInserted(DotNetApiInterface.TEventDelegate<InvalidRelPath> deleg)
		{
			throw new System.NotSupportedException("InvalidRelPathSet.OnElementInserted: the native core gives no accessor for it");
		}
	}
}
