namespace WinGuiV4.ZenlavoModel
{
    using DotNetApiInterface;
    using DRM;
    using GuiModel;
    using SmartFormat;
    using System;
    using System.Threading.Tasks;
    using Utilities;
    using ViewModel;
    using WinGuiV4.Properties.Translations;

    // thread-safe class that covers file dependent rights download, and store it in the memory for further look-ups... there should be many upload/downloads in the same time after logging in... also need cancellation now ? -> no yah?
    internal interface IRmsModel : IDisposable
    {
        event Action<bool> DrmInitStateChanged;

        event Action<bool> DrmInitializingStateChanged;

        event Action<bool> TempErrorStateChanged;

        event Action<RmsStateViewModel> RmsStateChanged;

        bool IsDrmInitializedSuccessfully { get; }

        bool IsDrmInitializationNeeded { get; }
        bool IsDrmFullInitializationNeeded { get; }

        IDrmTransactions DrmTransactions { get; }

        void StopRmsInitializer(TimeSpan timeToStop);

        // it automatically decides if the empty or office-specific lib should be utilized
        Task CheckAndInitRms(bool userAsks, Action beforeInitingRms = null, bool forced = false);

        void Destroy(); // old DrmInitialized is there, it is the signal (.. but don't forget to dispose the client). - do not connect to TransactionIsCommited explicitly

        IGarrimexError LogoutRmsUser(string email);
        IGarrimexError RemoveDrmProtectionAndSave(string fileRelPath, string tresorMountedPath, string tresorName, string pathToSaveTo);
        /// <summary>
        /// Takes the tresor model instead of the mounted path and name used by
        /// RemoveDrmProtectionAndSave.
        /// </summary>
        IGarrimexError RemoveDrmProtectionFromCloudAndSave(string fileRelPath, TresorModel tresor, string pathToSaveTo);
    }
}
