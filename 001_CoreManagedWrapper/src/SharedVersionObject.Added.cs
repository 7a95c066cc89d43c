using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of SharedVersionObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class SharedVersionObject
	{
		public virtual DotNetApiInterface.ILockedObject<IConstSyncStateMap> GetReadLock()
		{
			NativeStateData nativeLock;
			return new LockedStateObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
