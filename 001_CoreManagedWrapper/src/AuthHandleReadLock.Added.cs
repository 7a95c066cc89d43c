using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of AuthHandleReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthHandleReadLock : IConstAuthHandler
	{
		public unsafe AuthHandleReadLock(Garrimex.Util.NativeReadOnlyAuthHandle* p, IConstSharedOwner<IConstAuthHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstAuthHandler GetObject()
		{
			return this;
		}
	}
}
