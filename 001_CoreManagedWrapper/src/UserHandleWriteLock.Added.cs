using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of UserHandleWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class UserHandleWriteLock : IUserHandler
	{
		public unsafe UserHandleWriteLock(Garrimex.Util.NativeWritableUserHandle* p, ISharedOwner<IConstUserHandler, IUserHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual IUserHandler GetObject()
		{
			return this;
		}
	}
}
