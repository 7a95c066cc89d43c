using DotNetApiInterface;
using global::System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of ActivityWallReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class ActivityWallReadLock : DotNetApiInterface.IConstActivityWall
	{
		public unsafe ActivityWallReadLock(Garrimex.Util.aqw* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstActivityWall> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstActivityWall GetObject()
		{
			return this;
		}
	}
}
