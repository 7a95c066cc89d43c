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

// Members that the classes of WriteLockedTresorHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WriteLockedTresorHandle
	{
		public unsafe WriteLockedTresorHandle(Garrimex.Util.HandlerLock* p, ISharedOwner<IConstTresorHandler, ITresorHandler> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual ITresorHandler GetObject()
		{
			return this;
		}
	}
}
