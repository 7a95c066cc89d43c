/*
 * Shared owner for a recents wall that adds nothing of its own. Its constructor passes the aqr
 * pointer straight to RecentsWallHandleBase, which allocates and registers the native object.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    public unsafe partial class RecentsWallSharedOwner : RecentsWallHandleBase, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRecentsWall, DotNetApiInterface.IRecentsWall>
    {
        public unsafe RecentsWallSharedOwner(Garrimex.Util.aqr* p) : base(p)
        {
        }
    }
}
