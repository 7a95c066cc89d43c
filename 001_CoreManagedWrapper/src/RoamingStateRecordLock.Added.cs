using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of RoamingStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class RoamingStateRecordLock
	{
		public unsafe RoamingStateRecordLock(Garrimex.Util.NativeRoamingStateRecord* p, IConstSharedOwner<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
