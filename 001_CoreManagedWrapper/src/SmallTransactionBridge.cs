/*
 * A transaction bridge over SmallNativeHandle. Its constructor only forwards the brh pointer to
 * the base allocation.
 */
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    unsafe partial class SmallTransactionBridge : SmallNativeHandle, ITransactionBridge<IConstRoamingProfile, IRoamingProfile>
    {
        public SmallTransactionBridge(Garrimex.Util.brh* p) : base(p) { }
    }
}
