using DotNetApiInterface;

// Members that the classes of RecentsWallStateReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallStateReadLock
	{
		public unsafe RecentsWallStateReadLock(Garrimex.Util.aqt* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
