/*
 * States reported while activity history loads, starting at one. The GUI names below are aliases
 * that share the core values, so Succeeded and Default both equal 1.
 */
namespace DotNetApiInterface.Enums
{
    public enum ActivityHistoryState : byte
    {
        Default = 1,      // defaultState,
        HistoryQuotaReached = 2,  // historyQuotaReachedState,
        EndOfHistory = 3, // endOfHistoryState,
        NoActivityAdded = 4, // noActivityAdded
        // Names the GUI uses
        Succeeded = Default,
        NumberOfMaximumActivitygroupsReached = HistoryQuotaReached,
        ErrorFailedToGetHistoryEnd = EndOfHistory,
        NoMoreInLocalCacheNetworkRequestRequired = NoActivityAdded,
    };

}
