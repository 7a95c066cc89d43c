using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using System.Runtime.InteropServices;

// Members that the classes of MemberStateLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class MemberStateLock
	{
		public unsafe MemberStateLock(Garrimex.Util.NativeMemberLock* p, IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorMembershipState, DotNetApiInterface.AMemberData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorMembershipState, DotNetApiInterface.AMemberData> GetObject()
		{
			return new MemberStateRecord((Garrimex.Util.NativeMembershipEvent*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
