using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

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

		public virtual IStateRecord<Enums.RoamingProfileState, ARoamingProfileData> GetObject()
		{
			throw new System.NotSupportedException("RoamingStateRecordLock.GetObject: the native core gives no accessor for it");
		}
	}
}
