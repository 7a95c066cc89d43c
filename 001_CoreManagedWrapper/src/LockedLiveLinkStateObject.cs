/*
 * Disposing this object, by Dispose or by the finalizer, reaches this forceDispose override, which
 * calls Converters.DecrementReadLockCount before the base forceDispose.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class LockedLiveLinkStateObject : LockedLiveLinkWrapperBase, ILockedObject<IStateRecord<LinkState, ALiveLinkData>>
    {
        IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> owner;
        public override void forceDispose() {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
