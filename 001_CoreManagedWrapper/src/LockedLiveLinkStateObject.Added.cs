using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

// Members that the classes of LockedLiveLinkStateObject.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class LockedLiveLinkStateObject
	{
		public unsafe LockedLiveLinkStateObject(NativeLockedLiveLink* p, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IStateRecord<LinkState, ALiveLinkData> GetObject()
		{
			return new LiveLinkStateRecord((NativeLiveLinkRecord*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
