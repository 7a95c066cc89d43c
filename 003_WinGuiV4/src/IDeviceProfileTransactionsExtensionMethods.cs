using DotNetApiInterface;

namespace WinGuiV4
{
    public static class IDeviceProfileTransactionsExtensionMethods
    {
        /// <summary>The named additional data of this device's profile; null when there is none.</summary>
        public static byte[] ReadAdditionalData(this IDeviceProfileTransactions deviceProfile, string name)
        {
            using (var locked = deviceProfile.GetReadLock())
                return locked.GetObject().GetAdditionalData(name);
        }

        /// <summary>Sets the named additional data of this device's profile (SaveAdditionalData stores it).</summary>
        public static void WriteAdditionalData(this IDeviceProfileTransactions deviceProfile, string name, byte[] value)
        {
            using (var locked = deviceProfile.GetWriteLock())
                locked.GetObject().SetAdditionalData(name, value);
        }
    }
}
