/*
 * Stands in for the RMS model with fixed answers: DRM always reports as initialized and needing no
 * setup, every operation succeeds without doing any work, and nothing is ever notified.
 */
using System;
using System.Threading.Tasks;
using DotNetApiInterface;
using System.Diagnostics.Contracts;

namespace WinGuiV4.ZenlavoModel
{
    class DummyRmsModel : IRmsModel
    {
        public Task CheckAndInitRms(bool userAsks, Action beforeInitingRms = null, bool forced = false)
        {
            // The task is already completed, so awaiting callers continue at once;
            // beforeInitingRms is never invoked.
            return Task.FromResult(0);
        }

        /// <summary>
        /// None of these four events is raised here, so subscribers never hear anything.
        /// </summary>
        public event Action<bool> DrmInitStateChanged;

        public event Action<bool> DrmInitializingStateChanged;

        public event Action<bool> TempErrorStateChanged;

        public event Action<WinGuiV4.ViewModel.RmsStateViewModel> RmsStateChanged;

        public bool IsDrmInitializedSuccessfully
        {
            get { return true; }
        }

        /// <summary>
        /// Together with IsDrmInitializedSuccessfully being true, this tells callers that no
        /// initialization step is required.
        /// </summary>
        public bool IsDrmInitializationNeeded
        {
            get { return false; }
        }

        public bool IsDrmFullInitializationNeeded
        {
            get { return false; }
        }

        /// <summary>
        /// Reports success without reading or writing any file, so nothing appears at pathToSaveTo.
        /// </summary>
        public DotNetApiInterface.IGarrimexError RemoveDrmProtectionAndSave(string fileRelPath, string tresorMountedPath, string tresorName, string pathToSaveTo)
        {
            return WinZenlavoError.CreateNoError();
        }

        public IGarrimexError RemoveDrmProtectionFromCloudAndSave(string fileRelPath, GuiModel.TresorModel tresor, string pathToSaveTo)
        {
            return WinZenlavoError.CreateNoError();
        }

        /// <summary>
        /// Empty, so stopping, disposing and destroying can be called in any order and any number
        /// of times.
        /// </summary>
        public void StopRmsInitializer(TimeSpan timeToStop)
        {
            
        }

        public DotNetApiInterface.IGarrimexError LogoutRmsUser(string email)
        {
            return WinZenlavoError.CreateNoError();
        }

        public void Dispose()
        {
            
        }

        public IDrmTransactions DrmTransactions
        {
            // Callers that use members of this property get a NullReferenceException.
            get { return null; }
        }

        public void Destroy()
        {
            
        }
    }
}
