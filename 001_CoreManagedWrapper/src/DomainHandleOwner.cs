/*
 * Wraps a native domain handle as a shared owner of handler interfaces, leaving allocation and
 * release to NativeDomainHandleBase.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

namespace CoreManagedWrapper
{
    public partial class DomainHandleOwner : NativeDomainHandleBase, ISharedOwner<IConstDomainHandler, IDomainHandler>
    {
        public unsafe DomainHandleOwner(NativeDomainHandle* p)
        : base(p)
        { }
    }
}
