/*
 * Builds the MembershipWrapperBase around a NativeMembershipState pointer and exposes it as an
 * IConstSharedOwner of membership state records.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class MembershipStateOwner : MembershipWrapperBase, IConstSharedOwner<IStateRecord<TresorMembershipState, AMemberData>>
    {
        unsafe public MembershipStateOwner(NativeMembershipState* p) : base(p) { }
    }
}
