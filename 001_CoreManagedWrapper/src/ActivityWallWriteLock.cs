/*
 * Write-locked view of an IActivityWall built on ActivityWallWriteHandleBase. Its forceDispose
 * lowers the Converters write-lock count before the base forceDispose runs, so the count drops
 * even if the base step throws.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class ActivityWallWriteLock : ActivityWallWriteHandleBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IActivityWall>
    {
        private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstActivityWall, DotNetApiInterface.IActivityWall> owner;
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }
}
