using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of UserHandleSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class UserHandleSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstUserHandler> GetReadLock()
		{
			throw new System.NotSupportedException("UserHandleSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IUserHandler> GetWriteLock()
		{
			throw new System.NotSupportedException("UserHandleSharedOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
