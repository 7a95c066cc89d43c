/*
 * Read-only shared owner of a RecentsWallState record. Its constructor passes the aqp pointer to
 * NativeObjectBase3, which allocates and counts the native object.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    public unsafe partial class ConstRecentsWallStateOwner : NativeObjectBase3, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>>
    {
        public unsafe ConstRecentsWallStateOwner(Garrimex.Util.aqp* p) : base(p)
        {
        }
    }
}
