using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of TresorStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class TresorStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<TresorState, ATresorData>> GetReadLock()
		{
			NativeLockedTresor nativeLock;
			return new LockedTresorStateObject(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
