
// Members that the classes of VersionSentinelOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;
	unsafe partial class VersionSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> GetReadLock()
		{
			NativeVersionSentinelLock nativeLock;
			return new VersionSentinelLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
