/*
 * Reads two flag bytes once, at construction: byte 0 sets Full and byte 1 sets Deleted, each true
 * when nonzero.
 */
using DotNetApiInterface;

namespace CoreManagedWrapper
{
    unsafe class WDiskSentinelData : ADiskSentinelData
    {
        public WDiskSentinelData(Garrimex.API.DiskStates.Data* data)
        {
            Deleted = *((byte*)data + 1) != 0;
            Full = *(byte*)data != 0;
        }
    }
}
