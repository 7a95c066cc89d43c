using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of LockedLiveLinkStateObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LockedLiveLinkStateObject
	{
		public unsafe LockedLiveLinkStateObject(NativeLockedLiveLink* p, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
