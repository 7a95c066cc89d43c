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
	unsafe partial class TresorSharedOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstTresor> GetReadLock()
		{
			Garrimex.Util.ConstLock nativeLock;
			return new ReadLockedTresor(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<ITresor> GetWriteLock()
		{
			Garrimex.Util.Lock nativeLock;
			return new WriteLockedTresor(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
