using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of ActivityWallLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	unsafe partial class ActivityWallLock
	{
		public unsafe ActivityWallLock(NativeActivityWall* p, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData> GetObject()
		{
			return new ActivityWallStateRecord((NativeActivityWallState*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
