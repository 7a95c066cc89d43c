using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using System;
using System.Runtime.InteropServices;

// Members that the classes of UserHandleReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class UserHandleReadLock : IConstUserHandler
	{
		public unsafe UserHandleReadLock(Garrimex.Util.NativeReadOnlyUserHandle* p, IConstSharedOwner<IConstUserHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstUserHandler GetObject()
		{
			return this;
		}
	}
}
