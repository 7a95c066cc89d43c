using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of RoamingProfileSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class RoamingProfileSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>> GetReadLock()
		{
			Garrimex.Util.NativeRoamingStateRecord nativeLock;
			return new RoamingStateRecordLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
