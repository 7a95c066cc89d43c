using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	public class SharedVersionObject : NativeVersionObject, IConstSharedOwner<IConstSyncStateMap>
	{
		public unsafe SharedVersionObject(NativeVersionData* p) : base(p) {}
	}

}
