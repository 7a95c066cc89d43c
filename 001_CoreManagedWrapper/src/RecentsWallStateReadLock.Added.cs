using DotNetApiInterface;
using global::System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of RecentsWallStateReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallStateReadLock
	{
		public unsafe RecentsWallStateReadLock(Garrimex.Util.aqt* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData> GetObject()
		{
			throw new System.NotSupportedException("RecentsWallStateReadLock.GetObject: the native core gives no accessor for it");
		}
	}
}
