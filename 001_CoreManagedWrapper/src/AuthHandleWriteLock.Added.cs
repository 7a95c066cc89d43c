using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of AuthHandleWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthHandleWriteLock : IAuthHandler
	{
		public unsafe AuthHandleWriteLock(Garrimex.Util.NativeWritableAuthHandle* p, ISharedOwner<IConstAuthHandler, IAuthHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual IAuthHandler GetObject()
		{
			return this;
		}
	}
}
