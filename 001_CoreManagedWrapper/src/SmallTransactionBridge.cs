using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    unsafe class SmallTransactionBridge : SmallNativeHandle, ITransactionBridge<IConstRoamingProfile, IRoamingProfile>
    {
        public SmallTransactionBridge(Garrimex.Util.brh* p) : base(p) { }
    }
}
