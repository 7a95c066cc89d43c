/*
 * Exposes a native ConstLock over a tresor as a managed ILockedObject and keeps the converter's
 * read-lock count in step on disposal.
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
	/// C++ counterpart: ConstLock&lt;ITresor&gt;
	/// </summary>
    internal partial class ReadLockedTresor : NativeReadLockBase, ILockedObject<IConstTresor>
	{
		public override void forceDispose()
		{
			// The count is lowered before the base class runs its own forceDispose.
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
    	private IConstSharedOwner<IConstTresor>       owner;
	}
}
