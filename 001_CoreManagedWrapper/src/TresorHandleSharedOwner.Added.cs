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
	partial class TresorHandleSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstTresorHandler> GetReadLock()
		{
			throw new System.NotSupportedException("TresorHandleSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<ITresorHandler> GetWriteLock()
		{
			throw new System.NotSupportedException("TresorHandleSharedOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
