/*
 * Read-locked view of an IConstRecentsWall built on RecentsWallReadHandleBase. Its forceDispose
 * lowers the Converters read-lock count first and then runs the base forceDispose.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class RecentsWallReadLock : RecentsWallReadHandleBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstRecentsWall>
    {
        private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstRecentsWall> owner;
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
