using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstSessionStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ConstSessionStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<SessionState,ASessionSentinelData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstSessionStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
