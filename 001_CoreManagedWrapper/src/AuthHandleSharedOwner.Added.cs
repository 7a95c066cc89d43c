using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of AuthHandleSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthHandleSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstAuthHandler> GetReadLock()
		{
			throw new System.NotSupportedException("AuthHandleSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IAuthHandler> GetWriteLock()
		{
			throw new System.NotSupportedException("AuthHandleSharedOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
