
// Members that the classes of LargeConstUpdaterReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeConstUpdaterReadLock
	{
		public unsafe LargeConstUpdaterReadLock(brq* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstUpdater> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
