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
	unsafe partial class RecentsWallStateReadLock
	{
		public unsafe RecentsWallStateReadLock(Garrimex.Util.aqt* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData> GetObject()
		{
			return new RecentsWallStateRecord((Garrimex.Util.aqu*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
