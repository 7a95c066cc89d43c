
// Members that the classes of VersionSentinelLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	partial class VersionSentinelLock
	{
		public unsafe VersionSentinelLock(NativeVersionSentinelLock* p, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
