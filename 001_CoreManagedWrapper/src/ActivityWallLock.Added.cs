using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of ActivityWallLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	partial class ActivityWallLock
	{
		public unsafe ActivityWallLock(NativeActivityWall* p, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData> GetObject()
		{
			throw new System.NotSupportedException("ActivityWallLock.GetObject: the native core gives no accessor for it");
		}
	}
}
