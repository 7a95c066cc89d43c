/*
 * Writable global profile for bandwidth limits; only the setter for a single day and hour interval
 * returns an error value.
 */
using System.Security;

namespace DotNetApiInterface
{
    ///<ignore>
    public interface IGlobalProfile : IConstGlobalProfile, ICoreObjectReference
    {
        void SetSimpleBandwidthLimit(BandwidthSettings limits);

        void SetBandwidthLimitSchedulerEnabled(bool isEnabled);

        IGarrimexError SetBandwidthLimitForInterval(uint day, uint hour, bool enable);
    }
}
