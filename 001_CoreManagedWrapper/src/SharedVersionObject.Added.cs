using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of SharedVersionObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SharedVersionObject
	{
		public virtual DotNetApiInterface.ILockedObject<IConstSyncStateMap> GetReadLock()
		{
			throw new System.NotSupportedException("SharedVersionObject.GetReadLock: the native core gives no accessor for it");
		}
	}
}
