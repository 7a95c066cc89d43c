/*
 * Read lock on a member state record: its forceDispose lowers the global read-lock count in
 * Converters, then calls the base handle's forceDispose.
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
	partial class MemberStateLock: NativeMemberHandle, ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorMembershipState, DotNetApiInterface.AMemberData>>
	{
		
        public override void forceDispose()
		{
			// Runs before the base release, so the count drops even if the base call then throws.
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
		/// <summary>
		/// Keeps the const owner reachable for as long as this lock object is reachable.
		/// </summary>
		private IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorMembershipState, DotNetApiInterface.AMemberData>> owner;
		
	}
	
}
