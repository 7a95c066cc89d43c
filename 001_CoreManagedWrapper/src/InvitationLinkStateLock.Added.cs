using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using System.Runtime.InteropServices;

// Members that the classes of InvitationLinkStateLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class InvitationLinkStateLock
	{
		public unsafe InvitationLinkStateLock(Garrimex.Util.NativeInvitationLinkLock* p, IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.AInvitationLinkData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.AInvitationLinkData> GetObject()
		{
			return new InvitationLinkStateRecord((Garrimex.Util.NativeInvitationLinkEvent*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
