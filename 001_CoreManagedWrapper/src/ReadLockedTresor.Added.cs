using System.Runtime.ExceptionServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;
using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;
using System;
using System.Runtime.InteropServices;

// Members that the classes of ReadLockedTresor.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class ReadLockedTresor
	{
		public unsafe ReadLockedTresor(Garrimex.Util.ConstLock* p, IConstSharedOwner<IConstTresor> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual IConstTresor GetObject()
		{
			return new WTresor((Garrimex.Util.Lock*)this.nativeObject);
		}
	}
}
