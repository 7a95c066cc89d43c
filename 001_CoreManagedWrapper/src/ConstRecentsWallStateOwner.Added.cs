using DotNetApiInterface;

// Members that the classes of ConstRecentsWallStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	unsafe partial class ConstRecentsWallStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> GetReadLock()
		{
			Garrimex.Util.aqt nativeLock;
			return new RecentsWallStateReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
