
// Members that the classes of VersionSentinelOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class VersionSentinelOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> GetReadLock()
		{
			throw new System.NotSupportedException("VersionSentinelOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
