using System.Security;

namespace DotNetApiInterface
{
    /// Wrapper around GlobalProfile.
    public interface IGlobalProfileTransactions : ITransactionBridge<IConstGlobalProfile, IGlobalProfile>
    {
        /// Locks GlobalProfile for reading.
        ILockedObject<IConstGlobalProfile> GetReadLock();

        /// <summary>
        /// Changes made under this lock are written out by Save below. The lock is IDisposable, so
        /// release it with using.
        /// </summary>
        ILockedObject<IGlobalProfile> GetWriteLock();

        /// Saves profile.
        IGarrimexError Save();

        void UpdateBandwidthLimits();

        /// <summary>
        /// Gets the default bandwidth settings.
        /// </summary>
        /// <returns>The default bandwdith settings.</returns>
        BandwidthSettings GetDefaultBandwidthSettings();

        /// <summary>
        /// Gets the minimum bandwidth settings.
        /// </summary>
        /// <returns>The minimum bandwdith settings.</returns>
        BandwidthSettings GetMinimumBandwidthSettings();
    }
}
