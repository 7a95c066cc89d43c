using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of AuthHandleSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class AuthHandleSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstAuthHandler> GetReadLock()
		{
			Garrimex.Util.NativeReadOnlyAuthHandle nativeLock;
			return new AuthHandleReadLock(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IAuthHandler> GetWriteLock()
		{
			Garrimex.Util.NativeWritableAuthHandle nativeLock;
			return new AuthHandleWriteLock(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
