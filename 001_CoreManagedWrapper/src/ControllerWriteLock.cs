/*
 * Write lock on the controller: force-disposing it lowers the global write-lock count in
 * Converters before the base handle's forceDispose runs.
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
	partial class ControllerWriteLock: NativeControllerHandle, ILockedObject<DotNetApiInterface.IController>
	{
		
        public override void forceDispose()
		{
			// This is the write counter, unlike the read-lock classes, which lower the read
			// counter.
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}
		/// <summary>
		/// Keeps the owner, typed over both the const and the mutable controller interfaces,
		/// reachable while this lock is.
		/// </summary>
		private ISharedOwner<DotNetApiInterface.IConstController, DotNetApiInterface.IController> owner;
		
	}
	
}
