/*
 * Builds the InvitationLinkWrapperBase around a NativeInvitationLink pointer and exposes it as an
 * IConstSharedOwner of invitation-link state records.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class InvitationLinkStateOwner : InvitationLinkWrapperBase, IConstSharedOwner<IStateRecord<LinkState, AInvitationLinkData>>
    {
        unsafe public InvitationLinkStateOwner(NativeInvitationLink* p) : base(p) { }
    }
}
