/*
 * Declares what the GUI reads about the signed-in user and the actions it can take on that user.
 * The readable state covers quota, login, sync, network and DRM reinstall status. The actions
 * include enabling or disabling sync, showing an invitation, opening settings and installing DRM.
 * The file also holds the enums for logout reasons, recent-change kinds and sync status.
 */
namespace WinGuiV4.GuiModel
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using DRM.ZenlavoRmsLibrary.NegoEx.DataFormat;
    using SmartFormat;
    using SmartFormat.Utilities;
    using System.ComponentModel;
    using ZenlavoModel;
    using Utilities;
    using ViewModel;

    /// <summary>
    /// Extends INotifyPropertyChanged so that bound views can refresh when these values change.
    /// </summary>
    public interface IUserLoginInfo : INotifyPropertyChanged
    {
        // USAGE QUOTA INFORMATION
        ulong MaximumBytes { get; }
        ulong UsedBytes { get; }

        // USER & STATE INFORMATION
        string UserLoginEmail { get; set; }
        bool LoggedIn { get; }
        bool SyncEnabled { get; }
        string SyncStatus { get; }
        bool NetworkConnection { get; }
        bool DrmNeedsFullReinstall { get; }
        bool DrmFullReinstallToolTipEnabled { get; set; }
        SyncStatus SyncState { get; }
        void EnableSync(bool isSleep);
        void DisableSync(bool isSleep);
        void ShowInvitationInfoDialog(IRuntimeId tresorId);
        /// <summary>
        /// charLimit defaults to 50 when callers omit it.
        /// </summary>
        RecentlyChangedFile[] GetRecentChanges(int count, int charLimit = 50);
        void OpenSettings();
        PendingTresorModel[] GetPendingTresorList();
        void InstallDrm();
    }

    internal enum LogoutReason
    {
        Normal,
        Soft, // password will not be deleted
        PasswordChanged,
        DeviceCertExpired,
        DeviceCertRevoked,
        SpecialSettings
    }

    // Gui interpretation of the changes that occured in the APILib
    public enum MyControllerRecentChangeType
    {
        Added,
        Updated,
        Deleted
    }

    public enum SyncStatus
    {
        /// <summary>
        /// Idle starts at 1, so a default SyncStatus of 0 matches no member. The later members
        /// count up from there, ending with Paused at 6.
        /// </summary>
        Idle = 1,
        Syncing,
        Indexing,
        Waiting,
        Resolving,
        Paused
    }
}
