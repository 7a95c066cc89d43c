/*
 * Shared owner for an activity wall that adds nothing of its own. Its constructor passes the aqs
 * pointer straight to ActivityWallHandleBase, which allocates and registers the native object.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    public unsafe partial class ActivityWallSharedOwner : ActivityWallHandleBase, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstActivityWall, DotNetApiInterface.IActivityWall>
    {
        public unsafe ActivityWallSharedOwner(Garrimex.Util.aqs* p) : base(p)
        {
        }
    }
}
