namespace CoreManagedWrapper
{
	partial class WController
	{
		public unsafe WController(Garrimex.Util.NativeControllerLock* p) : base(p)
		{
			this.fileStateRecordChanged = new ManagedCallback.FileStateRecord();
			this.directoryStateRecordChanged = new ManagedCallback.DirectoryStateRecord();
			this.fileStateListChanged = new ManagedCallback.RuntimeId();
			this.directoryStateListChanged = new ManagedCallback.RuntimeId();
			this.syncStateChanged = new ManagedCallback.SyncStable();
		}
	}
}
