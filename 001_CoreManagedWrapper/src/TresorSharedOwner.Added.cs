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

// Members that the classes of TresorSharedOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class TresorSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstTresor> GetReadLock()
		{
			throw new System.NotSupportedException("TresorSharedOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<ITresor> GetWriteLock()
		{
			throw new System.NotSupportedException("TresorSharedOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
