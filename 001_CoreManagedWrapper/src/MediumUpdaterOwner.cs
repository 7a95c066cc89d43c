/*
 * An updater owner over MediumUpdaterHandle. Its construction is entirely the base handle's brj
 * allocation.
 */
using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
    public unsafe partial class MediumUpdaterOwner : MediumUpdaterHandle, ISharedOwner<IConstUpdater, IUpdater>
    {
        public MediumUpdaterOwner(brj* p) : base(p) { }
    }
}
