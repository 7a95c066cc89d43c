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

// Members that the classes of ReadLockedTresorHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class ReadLockedTresorHandle
	{
		public unsafe ReadLockedTresorHandle(Garrimex.Util.HandlerConstLock* p, IConstSharedOwner<IConstTresorHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual IConstTresorHandler GetObject()
		{
			return this;
		}
	}
}
