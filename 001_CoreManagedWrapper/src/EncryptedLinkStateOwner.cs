/*
 * Builds the EncryptedLinkWrapperBase around a NativeEncryptedLink pointer and exposes it as an
 * IConstSharedOwner of encrypted-link state records.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class EncryptedLinkStateOwner : EncryptedLinkWrapperBase, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>
    {
        unsafe public EncryptedLinkStateOwner(NativeEncryptedLink* p) : base(p) { }
    }
}
