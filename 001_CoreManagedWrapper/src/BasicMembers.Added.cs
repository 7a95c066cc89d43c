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
	partial class WConnection
	{
		void global::DotNetApiInterface.IConnection.DelayedDisconnect()
		{
			throw new System.NotSupportedException("WConnection.DelayedDisconnect: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IConnection.IsConnected()
		{
			throw new System.NotSupportedException("WConnection.IsConnected: the native core gives no function for it");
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
	partial class WProgressProvider
	{
		void global::DotNetApiInterface.IProgressProvider.AddChild(global::DotNetApiInterface.IProgressProvider child)
		{
			throw new System.NotSupportedException("WProgressProvider.AddChild: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IProgressProvider.AddChild(global::DotNetApiInterface.IProgressProvider child, double progress)
		{
			throw new System.NotSupportedException("WProgressProvider.AddChild: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IProgressProvider.AddChild(global::DotNetApiInterface.IProgressProvider child, global::System.UInt32 progress, global::System.UInt32 maximum)
		{
			throw new System.NotSupportedException("WProgressProvider.AddChild: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IProgressProvider.CanRun()
		{
			throw new System.NotSupportedException("WProgressProvider.CanRun: the native core gives no function for it");
		}

		global::DotNetApiInterface.IProgressProvider global::DotNetApiInterface.IProgressProvider.CreateChild()
		{
			throw new System.NotSupportedException("WProgressProvider.CreateChild: the native core gives no function for it");
		}

		global::DotNetApiInterface.IProgressProvider global::DotNetApiInterface.IProgressProvider.CreateChild(double progress)
		{
			throw new System.NotSupportedException("WProgressProvider.CreateChild: the native core gives no function for it");
		}

		global::DotNetApiInterface.IProgressProvider global::DotNetApiInterface.IProgressProvider.CreateChild(global::System.UInt32 progress, global::System.UInt32 maximum)
		{
			throw new System.NotSupportedException("WProgressProvider.CreateChild: the native core gives no function for it");
		}

		double global::DotNetApiInterface.IProgressProvider.GetProgress()
		{
			throw new System.NotSupportedException("WProgressProvider.GetProgress: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.IProgressProvider.OnCanRunChanged(global::DotNetApiInterface.TEventDelegate<bool> deleg)
		{
			throw new System.NotSupportedException("WProgressProvider.OnCanRunChanged: the native core gives no function for it");
		}

		global::DotNetApiInterface.IConnection global::DotNetApiInterface.IProgressProvider.OnProgressChanged(global::DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("WProgressProvider.OnProgressChanged: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IProgressProvider.RemoveAllChildren()
		{
			throw new System.NotSupportedException("WProgressProvider.RemoveAllChildren: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IProgressProvider.RemoveChild(global::DotNetApiInterface.IProgressProvider child)
		{
			throw new System.NotSupportedException("WProgressProvider.RemoveChild: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IProgressProvider.Report()
		{
			throw new System.NotSupportedException("WProgressProvider.Report: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IProgressProvider.Report(double progress)
		{
			throw new System.NotSupportedException("WProgressProvider.Report: the native core gives no function for it");
		}

		bool global::DotNetApiInterface.IProgressProvider.Report(global::System.UInt32 progress, global::System.UInt32 maximum)
		{
			throw new System.NotSupportedException("WProgressProvider.Report: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IProgressProvider.Start()
		{
			throw new System.NotSupportedException("WProgressProvider.Start: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IProgressProvider.Stop()
		{
			throw new System.NotSupportedException("WProgressProvider.Stop: the native core gives no function for it");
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
