using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of RoamingProfileSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class RoamingProfileSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>> GetReadLock()
		{
			throw new System.NotSupportedException("RoamingProfileSharedOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
