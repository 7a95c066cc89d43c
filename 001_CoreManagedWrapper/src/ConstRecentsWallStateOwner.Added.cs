using DotNetApiInterface;

// Members that the classes of ConstRecentsWallStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class ConstRecentsWallStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstRecentsWallStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
