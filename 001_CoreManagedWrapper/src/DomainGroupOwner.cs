/*
 * Exposes a native group as a const shared owner of group state records, with all native
 * allocation and release done by NativeDomainGroupBase.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

namespace CoreManagedWrapper
{
    public partial class DomainGroupOwner : NativeDomainGroupBase, IConstSharedOwner<IStateRecord<DomainGroupState, ADomainGroupData>>
    {
        public unsafe DomainGroupOwner(NativeDomainGroup* p)
        : base(p)
        { }
    }
}
