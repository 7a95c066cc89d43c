/*
 * Disk sentinel with a state record and two yes-or-no checks; each returns an error value and
 * gives its answer through an out flag.
 */
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Wrapper around DiskSentinel.
    public interface IDiskSentinel : ICoreObject, System.IDisposable, IStateRecordedObject<DiskState, ADiskSentinelData>
    {
        IGarrimexError IsDiskNearlyFull(out bool result);

        IGarrimexError IsAssocDirDeleted(out bool result);
    }
}
