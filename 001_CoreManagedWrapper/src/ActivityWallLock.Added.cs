
// Members that the classes of ActivityWallLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	partial class ActivityWallLock
	{
		public unsafe ActivityWallLock(NativeActivityWall* p, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
