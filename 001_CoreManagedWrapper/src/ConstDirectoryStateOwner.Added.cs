using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstDirectoryStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ConstDirectoryStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DirectoryState,ADirectoryData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstDirectoryStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
