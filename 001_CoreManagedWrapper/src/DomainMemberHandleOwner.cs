/*
 * Wraps a native member handle as a shared owner of member handler interfaces;
 * NativeDomainMemberHandleBase does all native allocation and release.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

namespace CoreManagedWrapper
{
    public partial class DomainMemberHandleOwner : NativeDomainMemberHandleBase, ISharedOwner<IConstDomainMemberHandler, IDomainMemberHandler>
    {
        public unsafe DomainMemberHandleOwner(NativeDomainMemberHandle* p)
        : base(p)
        { }
    }
}
