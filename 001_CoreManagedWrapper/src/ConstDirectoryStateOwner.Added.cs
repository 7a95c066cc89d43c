using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstDirectoryStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ConstDirectoryStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DirectoryState,ADirectoryData>> GetReadLock()
		{
			DirectoryNativeStruct nativeLock;
			return new LockedDirectoryHandle(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
