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

// Members that the classes of TresorHandleSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class TresorHandleSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstTresorHandler> GetReadLock()
		{
			Garrimex.Util.HandlerConstLock nativeLock;
			return new ReadLockedTresorHandle(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<ITresorHandler> GetWriteLock()
		{
			Garrimex.Util.HandlerLock nativeLock;
			return new WriteLockedTresorHandle(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
