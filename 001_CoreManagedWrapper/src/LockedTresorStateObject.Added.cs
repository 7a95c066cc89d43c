using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

// Members that the classes of LockedTresorStateObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class LockedTresorStateObject
	{
		public unsafe LockedTresorStateObject(NativeLockedTresor* p, IConstSharedOwner<IStateRecord<TresorState, ATresorData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<TresorState, ATresorData> GetObject()
		{
			return new TresorStateRecord((NativeStateRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
