/*
 * A read lock over an ActivityWallState record whose release first lowers the shared read-lock
 * count in Converters and only then lets the base wrapper free its native object.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;

	internal partial class ActivityWallLock : ActivityWallWrapper, DotNetApiInterface.ILockedObject<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>>
	{
		private DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> owner;

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
}
