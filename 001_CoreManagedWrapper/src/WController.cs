/*
 * Exposes five controller events whose add and remove accessors forward each subscription to a
 * matching callback object held in a readonly field. Disposal releases the base first, then every
 * callback object. Nothing else in the class touches those objects.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	internal partial class WController : WControllerBase, IController
	{

		/// <summary>
		/// These five callback objects each back one event below and are disposed only on the
		/// explicit disposing path.
		/// </summary>
		protected readonly ManagedCallback.FileStateRecord fileStateRecordChanged;
		protected readonly ManagedCallback.DirectoryStateRecord directoryStateRecordChanged;
		protected readonly ManagedCallback.RuntimeId fileStateListChanged;
		protected readonly ManagedCallback.RuntimeId directoryStateListChanged;
		protected readonly ManagedCallback.SyncStable syncStateChanged;

		public virtual event TEventDelegate<IGenericStateInfo<FileStable, FileUnstable, AFileData>> FileStateRecordChanged
		{
			add { this.fileStateRecordChanged.add(value); }
			remove { this.fileStateRecordChanged.remove(value); }
		}

		public virtual event TEventDelegate<IGenericStateInfo<DirectoryStable, DirectoryUnstable, ADirectoryData>> DirectoryStateRecordChanged
		{
			add { this.directoryStateRecordChanged.add(value); }
			remove { this.directoryStateRecordChanged.remove(value); }
		}

		public virtual event VoidDelegate SyncStateChanged
		{
			add { this.syncStateChanged.add(value); }
			remove { this.syncStateChanged.remove(value); }
		}

		public virtual event TEventDelegate<IRuntimeId> FileStateListChanged
		{
			add { this.fileStateListChanged.add(value); }
			remove { this.fileStateListChanged.remove(value); }
		}

		public virtual event TEventDelegate<IRuntimeId> DirectoryStateListChanged
		{
			add { this.directoryStateListChanged.add(value); }
			remove { this.directoryStateListChanged.remove(value); }
		}

		public void ReleaseResources()
		{
		}

		/// <summary>
		/// The nested try/finally blocks make sure each callback is still disposed when base
		/// disposal or an earlier callback throws. The order is base, sync state, directory list,
		/// file list, directory record, file record.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					base.Dispose(true);
				}
				finally
				{
					try
					{
						this.syncStateChanged.Dispose();
					}
					finally
					{
						try
						{
							this.directoryStateListChanged.Dispose();
						}
						finally
						{
							try
							{
								this.fileStateListChanged.Dispose();
							}
							finally
							{
								try
								{
									this.directoryStateRecordChanged.Dispose();
								}
								finally
								{
									this.fileStateRecordChanged.Dispose();
								}
							}
						}
					}
				}
			}
			else
			{
				// On the finalizer path only the base is released, and the managed callback
				// objects are left alone.
				base.Dispose(false);
			}
		}
	}
}
