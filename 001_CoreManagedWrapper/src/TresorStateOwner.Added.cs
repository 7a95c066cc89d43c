using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

// Members that the classes of TresorStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class TresorStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<TresorState, ATresorData>> GetReadLock()
		{
			throw new System.NotSupportedException("TresorStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
