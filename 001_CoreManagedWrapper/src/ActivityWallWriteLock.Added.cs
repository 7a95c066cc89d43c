using DotNetApiInterface;
using global::System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of ActivityWallWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class ActivityWallWriteLock : DotNetApiInterface.IActivityWall
	{
		public unsafe ActivityWallWriteLock(Garrimex.Util.aqv* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstActivityWall, DotNetApiInterface.IActivityWall> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IActivityWall GetObject()
		{
			return this;
		}
	}
}
