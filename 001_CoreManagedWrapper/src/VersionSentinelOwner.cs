/*
 * Presents a VersionSentinelWrapper as a shared const owner of a VersionState record. The
 * constructor only forwards the pointer to the base, which builds its own native object.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class VersionSentinelOwner : VersionSentinelWrapper, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>>
	{
		public unsafe VersionSentinelOwner(NativeVersionSentinel* createFrom) : base(createFrom)
		{
		}
	}
}
