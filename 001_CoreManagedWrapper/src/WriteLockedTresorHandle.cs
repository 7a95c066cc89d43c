/*
 * Presents a native Lock over a tresor handler as a managed ILockedObject, decrementing the
 * write-lock count on disposal.
 */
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

namespace CoreManagedWrapper
{
	/// <summary>
	/// C++ counterpart: Lock&lt;ITresorHandler&gt;
	/// </summary>
    internal partial class WriteLockedTresorHandle : NativeWriteLockHandleBase, ILockedObject<ITresorHandler>
	{
		public override void forceDispose()
		{
			// Decrements first, then hands over to the base forceDispose.
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}
    	private ISharedOwner<IConstTresorHandler, ITresorHandler>       owner;
	}
}
