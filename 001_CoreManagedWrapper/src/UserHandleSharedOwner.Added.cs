using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of UserHandleSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class UserHandleSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstUserHandler> GetReadLock()
		{
			Garrimex.Util.NativeReadOnlyUserHandle nativeLock;
			return new UserHandleReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IUserHandler> GetWriteLock()
		{
			Garrimex.Util.NativeWritableUserHandle nativeLock;
			return new UserHandleWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
