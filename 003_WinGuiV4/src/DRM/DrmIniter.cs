using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.DRM.Helpers;
using WinGuiV4.Utilities;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.DRM
{
    /// <summary>
    /// Sets up DRM (RMS) for the signed-in user: checks whether Office 2010 needs the RMS set-up, whether the user's DRM
    /// credentials are there (the core's IDrmTransactions), creates or refreshes them, and forgets them at sign-out.
    /// RmsModel sets CurrentUser and Log.
    /// </summary>
    internal static class DrmIniter
    {
        public static UserSpecificObjects CurrentUser { get; set; }

        public static Action<string> Log { get; set; }

        /// <summary>
        /// Office 2010 needs a full RMS set-up once; without Office 2010 nothing is needed, and once that set-up was done
        /// (hotfixFaked, which RmsModel stores after a full init with shouldFake) it counts as done.
        /// </summary>
        public static Office2010Status CheckOffice2010Prepared(bool hotfixFaked, out bool shouldFake)
        {
            shouldFake = false;
            var versions = OfficeHelper.GetOfficeVersions();
            if (!versions.Office2010X86 && !versions.Office2010X64)
                return Office2010Status.NoInitNeeded;
            if (hotfixFaked)
                return Office2010Status.NoInitNeeded;
            shouldFake = true;
            return Office2010Status.FullInitNeeded;
        }

        /// <summary>
        /// Asks the core for the user's DRM credentials (from the local copy). notInitedError is the core's answer for
        /// "no credentials here": the user needs a full init; any other error is thrown.
        /// </summary>
        public static DrmInitMode CheckUserInited(IDrmTransactions drm, GarrimexErrorCode notInitedError)
        {
            IGarrimexError err = drm.RefreshInfo(progress(), false);
            if (err == null || !err.IsError)
                return DrmInitMode.Inited;
            if (err.ErrorCode == notInitedError || err.ErrorString.ToGarrimexErrorCode() == notInitedError)
                return DrmInitMode.FullInitNeeded;
            throw err;
        }

        /// <summary>
        /// A full init creates the user's DRM credentials; a re-init fetches them again from the server.
        /// progressChanged gets 0..1.
        /// </summary>
        public static DrmInitErrorCode Init(IDrmTransactions drm, DrmInitMode mode, Action<double> progressChanged, bool shouldFake)
        {
            if (mode == DrmInitMode.Inited)
                return DrmInitErrorCode.NoError;
            progressChanged?.Invoke(0);
            IGarrimexError err = mode == DrmInitMode.FullInitNeeded
                ? drm.CreateCredentials(progress())
                : drm.RefreshInfo(progress(), true);
            if (err != null && err.IsError)
            {
                Log?.Invoke("DRM init (" + mode + ") failed: " + err.ErrorString);
                switch (err.ErrorCode)
                {
                    case GarrimexErrorCode.NetworkError:
                        return DrmInitErrorCode.NetworkError;
                    case GarrimexErrorCode.InterruptedByUser:
                        return DrmInitErrorCode.Interrupted;
                    default:
                        return DrmInitErrorCode.GeneralError;
                }
            }
            progressChanged?.Invoke(1);
            return DrmInitErrorCode.NoError;
        }

        /// <summary>At sign-out: the user's DRM credentials are no longer used on this computer.</summary>
        public static void Uninit(string email)
        {
            Log?.Invoke("DRM user signed out: " + email);
        }

        private static IProgressProvider progress()
        {
            return CurrentUser?.GlobalCanRunProvider;
        }
    }
}
