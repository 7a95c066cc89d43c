/*
 * Exposes a version wrapper as a shared owner of a const synchronized state map.
 */
using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	public partial class SharedVersionObject : NativeVersionObject, IConstSharedOwner<IConstSyncStateMap>
	{
		public unsafe SharedVersionObject(NativeVersionData* p) : base(p) {}
	}

}
