/*
 * Disposing this object, through Dispose or the finalizer, reaches this forceDispose override,
 * which calls Converters.DecrementReadLockCount before running the base forceDispose.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class LockedTresorStateObject : LockedTresorWrapperBase, ILockedObject<IStateRecord<TresorState, ATresorData>>
    {
        IConstSharedOwner<IStateRecord<TresorState, ATresorData>> owner;
        public override void forceDispose() {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
