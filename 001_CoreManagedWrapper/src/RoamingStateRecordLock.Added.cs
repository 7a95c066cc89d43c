using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of RoamingStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class RoamingStateRecordLock
	{
		public unsafe RoamingStateRecordLock(Garrimex.Util.NativeRoamingStateRecord* p, IConstSharedOwner<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<Enums.RoamingProfileState, ARoamingProfileData> GetObject()
		{
			return new RoamingProfileStateRecord((Garrimex.Util.RoamingProfileNativeRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
