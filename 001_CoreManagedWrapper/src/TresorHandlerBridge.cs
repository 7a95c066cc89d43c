/*
 * Transaction bridge between the const and mutable tresor handler interfaces. Its constructor
 * passes the ato pointer to TresorHandlerBase, which allocates and registers the native object.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class TresorHandlerBridge : TresorHandlerBase, DotNetApiInterface.ITransactionBridge<DotNetApiInterface.IConstTresorHandler, DotNetApiInterface.ITresorHandler>
    {
        public unsafe TresorHandlerBridge(Garrimex.Util.ato* p) : base(p)
        {
        }
    }
}
