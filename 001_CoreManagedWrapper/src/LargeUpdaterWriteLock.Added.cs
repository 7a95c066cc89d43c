
// Members that the classes of LargeUpdaterWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeUpdaterWriteLock
	{
		public unsafe LargeUpdaterWriteLock(brp* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUpdater, DotNetApiInterface.IUpdater> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}
	}
}
