using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of ConstFileStateOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ConstFileStateOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<FileState,AFileData>> GetReadLock()
		{
			FileNativeStruct nativeLock;
			return new LockedFileHandle(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
