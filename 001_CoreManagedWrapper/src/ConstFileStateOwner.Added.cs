using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstFileStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ConstFileStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<FileState,AFileData>> GetReadLock()
		{
			throw new System.NotSupportedException("ConstFileStateOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
