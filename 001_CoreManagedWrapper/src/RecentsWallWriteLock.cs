/*
 * Write-locked view of an IRecentsWall built on RecentsWallWriteHandleBase. Its forceDispose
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
    internal unsafe partial class RecentsWallWriteLock : RecentsWallWriteHandleBase, DotNetApiInterface.ILockedObject<DotNetApiInterface.IRecentsWall>
    {
        private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRecentsWall, DotNetApiInterface.IRecentsWall> owner;
        public override void forceDispose()
        {
            Converters.DecrementWriteLockCount();
            base.forceDispose();
        }
    }
}
