/*
 * Device profile transaction that gives read and write locks on its additional data fragment, and
 * a call that saves that data.
 */
namespace DotNetApiInterface
{
    /// Wrapper around DeviceProfile.
    public interface IDeviceProfileTransactions : ITransactionBridge<IConstDeviceProfile, IDeviceProfile>
    {
        IGarrimexError SaveAdditionalData();

        ILockedObject<IConstAdditionalDataFragment> GetReadLock();

        ILockedObject<IAdditionalDataFragment> GetWriteLock();
    }
}
