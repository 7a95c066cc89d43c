using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of UserHandleReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class UserHandleReadLock
	{
		public unsafe UserHandleReadLock(Garrimex.Util.NativeReadOnlyUserHandle* p, IConstSharedOwner<IConstUserHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}
	}
}
