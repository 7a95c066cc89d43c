/*
 * Writable recent-changes view that adds a reset of the aggregated changes.
 */
namespace DotNetApiInterface
{
    public interface IRecentChanges : IConstRecentChanges, ICoreObjectReference
    {
        void ResetAggregatedChanges();
    }
}
