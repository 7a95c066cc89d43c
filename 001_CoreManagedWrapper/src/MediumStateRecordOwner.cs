/*
 * A state-record owner over MediumNativeHandle. Its constructor just hands the bri pointer to the
 * base constructor.
 */
using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
    public unsafe partial class MediumStateRecordOwner : MediumNativeHandle, IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.UpdaterState, AUpdaterData>>
    {
        public MediumStateRecordOwner(bri* p) : base(p) { }
    }
}
