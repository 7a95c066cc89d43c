/*
 * Read-locked view of an IConstActivityWall built on ActivityWallReadHandleBase. Its forceDispose
 * lowers the Converters read-lock count before the base forceDispose runs, so the count drops even
 * if the base step throws.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class ActivityWallReadLock : ActivityWallReadHandleBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstActivityWall>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstActivityWall> owner;
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
