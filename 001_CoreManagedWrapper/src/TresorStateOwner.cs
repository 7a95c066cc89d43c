/*
 * Builds NativeObjectBase4 around a NativeTresor pointer and exposes it as an IConstSharedOwner of
 * tresor state records.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class TresorStateOwner : NativeObjectBase4, IConstSharedOwner<IStateRecord<TresorState, ATresorData>>
    {
        unsafe public TresorStateOwner(NativeTresor* p) : base(p) { }
    }
}
