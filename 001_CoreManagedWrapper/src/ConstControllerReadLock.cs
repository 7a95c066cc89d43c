/*
 * Read lock on the const controller: force-disposing it lowers the global read-lock count in
 * Converters, then hands on to the base handle's forceDispose.
 */
using System;
using System.Runtime.CompilerServices;

using System.Runtime.ExceptionServices;
using System.Security;


using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
namespace CoreManagedWrapper
{
	partial class ConstControllerReadLock: NativeConstControllerHandle, ILockedObject<DotNetApiInterface.IConstController>
	{
		
        public override void forceDispose()
		{
			// Runs before the base release, so the count drops even if the base call then throws.
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
		/// <summary>
		/// Keeps the owner reachable for as long as this lock object is reachable.
		/// </summary>
		private IConstSharedOwner<DotNetApiInterface.IConstController> owner;
		
	}
	
}
