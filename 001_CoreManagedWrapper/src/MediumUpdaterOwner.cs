using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
    public unsafe class MediumUpdaterOwner : MediumUpdaterHandle, ISharedOwner<IConstUpdater, IUpdater>
    {
        public MediumUpdaterOwner(brj* p) : base(p) { }
    }
}
