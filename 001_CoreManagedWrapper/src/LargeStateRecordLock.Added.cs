
// Members that the classes of LargeStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeStateRecordLock
	{
		public unsafe LargeStateRecordLock(brl* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
