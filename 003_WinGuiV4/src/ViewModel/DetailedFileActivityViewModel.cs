using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// One activity of the wall (a file's, a member's or a link's); for a file, its context menu opens, downloads or locates it
    /// through the wall's commands.
    /// </summary>
    public class DetailedFileActivityViewModel : ActivityGroupViewModel
    {
        internal DetailedFileActivityViewModel(ActivityWallViewModel host)
            : base(host)
        {
            OpenInExplorerCommand = new DelegateCommand(arg => Host?.OpenInExplorerCommand?.Execute(this));
            OpenLocationCommand = new DelegateCommand(arg => Host?.OpenLocationCommand?.Execute(this));
            DownloadFileCommand = new DelegateCommand(arg => Host?.DownloadFileCommand?.Execute(this));
            OpenWithDriveCommand = new DelegateCommand(arg => Host?.OpenWithDriveCommand?.Execute(this));
            GetLinkCommand = new DelegateCommand(arg => Host?.GetLinkCommand?.Execute(this));
            Count = 1;
        }

        internal DetailedFileActivityViewModel(ActivityWallViewModel host, AActivityEvent activity, AActivityChangestamps changestamps)
            : this(host)
        {
            Changestamps = changestamps;
            ModifierUserEmail = activity.ModifierUserEmail;
            Timestamp = activity.Timestamp;
            ActivityActionType = activity.Action;
            ActivityCategoryType = activity.Category;
            if (activity is AFileActivity)
                FileRelPath = (activity as AFileActivity).FilePath;
            else if (activity is APermissionActivity)
                FileRelPath = (activity as APermissionActivity).ObjectUserEmail;
            else if (activity is AEncryptedLinkActivity)
                FileRelPath = (activity as AEncryptedLinkActivity).SubjectFilePath;
            else if (activity is ALiveLinkActivity)
                FileRelPath = (activity as ALiveLinkActivity).SubjectPath;
        }

        public string FileRelPath { get; protected set; }
        public bool Unresolved { get; protected set; }
        public string TresorFullPath { get { return Host?.MountPath; } }
        public ICommand OpenInExplorerCommand { get; private set; }
        public ICommand OpenLocationCommand { get; private set; }
        public ICommand DownloadFileCommand { get; private set; }
        public ICommand OpenWithDriveCommand { get; private set; }
        public ICommand GetLinkCommand { get; private set; }
    }
}
