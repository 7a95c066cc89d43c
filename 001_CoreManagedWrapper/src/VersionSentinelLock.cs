/*
 * A read lock over a VersionState record. Its release lowers the shared read-lock count in
 * Converters before the base wrapper frees its native object.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;

	internal partial class VersionSentinelLock : VersionSentinelLockWrapper, DotNetApiInterface.ILockedObject<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>>
	{
		private DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> owner;

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
}
