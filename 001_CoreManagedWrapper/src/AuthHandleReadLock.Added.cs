using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of AuthHandleReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthHandleReadLock
	{
		public unsafe AuthHandleReadLock(Garrimex.Util.NativeReadOnlyAuthHandle* p, IConstSharedOwner<IConstAuthHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstAuthHandler GetObject()
		{
			throw new System.NotSupportedException("AuthHandleReadLock.GetObject: the native core gives no accessor for it");
		}
	}
}
