using System;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A recently changed file on the recents page (alone, or inside a group); its commands run the page's commands on it.
    /// </summary>
    public class RecentItemViewModel : ViewModelBase, ISelectedContentOperator
    {
        private bool isHighlighted;
        private ulong fileSizeInBytes;
        private int versionCount;
        private ImageSource bigFileImage;
        private ImageSource fileImage;
        private bool hasThumbnail;
        private bool isShared;
        private string timeFrame;

        internal RecentItemViewModel(RecentsViewModel host, AFileActivity activity, AActivityChangestamps changestamps, IRuntimeId tresorId,
            string tresorName, string tresorPath, RecentGroupViewModel hostIfAny = null)
        {
            Host = host;
            HostIfAny = hostIfAny;
            Changestamps = changestamps;
            TresorId = tresorId;
            TresorName = tresorName;
            TresorPath = tresorPath;
            if (activity != null)
            {
                RelPath = activity.FilePath;
                Action = activity.Action;
                ModifierUserEmail = activity.ModifierUserEmail;
                Timestamp = activity.Timestamp;
            }
            OpenFileCommand = new DelegateCommand(arg => Host.OpenFileCommand?.Execute(this));
            LoadFileDataCommand = new DelegateCommand(arg => Host.LoadFileDataCommand?.Execute(this));
        }

        public RecentsViewModel Host { get; private set; }
        public RecentGroupViewModel HostIfAny { get; private set; }
        public AActivityChangestamps Changestamps { get; private set; }
        public IRuntimeId TresorId { get; private set; }
        public string TresorName { get; private set; }
        public string TresorPath { get; private set; }
        public string RelPath { get; protected set; }
        public ActivityAction Action { get; protected set; }
        public string ModifierUserEmail { get; protected set; }
        public DateTime Timestamp { get; protected set; }
        public int ChangeCount { get; internal set; }
        public ICommand OpenFileCommand { get; private set; }
        public ICommand LoadFileDataCommand { get; private set; }

        public string FileName { get { return Path.GetFileName(RelPath ?? ""); } }
        public string FileExtension { get { return Path.GetExtension(RelPath ?? "").TrimStart('.').ToLowerInvariant(); } }
        public bool IsDeleted { get { return Action == ActivityAction.FileDelete; } }
        public bool IsGroupChild { get { return HostIfAny != null; } }
        public bool IsInTop { get { return !IsGroupChild; } }

        public bool IsHighlighted
        {
            get { return isHighlighted; }
            set { isHighlighted = value; NotifyPropertyChanged("IsHighlighted"); }
        }

        public ulong FileSizeInBytes
        {
            get { return fileSizeInBytes; }
            set { fileSizeInBytes = value; NotifyPropertyChanged("FileSizeInBytes"); }
        }

        public int VersionCount
        {
            get { return versionCount; }
            set { versionCount = value; NotifyPropertyChanged("VersionCount"); }
        }

        public ImageSource BigFileImage
        {
            get { return bigFileImage; }
            set { bigFileImage = value; NotifyPropertyChanged("BigFileImage"); }
        }

        public ImageSource FileImage
        {
            get { return fileImage; }
            set { fileImage = value; NotifyPropertyChanged("FileImage"); }
        }

        public bool HasThumbnail
        {
            get { return hasThumbnail; }
            set { hasThumbnail = value; NotifyPropertyChanged("HasThumbnail"); }
        }

        public bool IsShared
        {
            get { return isShared; }
            set { isShared = value; NotifyPropertyChanged("IsShared"); }
        }

        public string TimeFrame
        {
            get { return timeFrame; }
            set { timeFrame = value; NotifyPropertyChanged("TimeFrame"); }
        }

        /// <summary> The icon of the file as the system shows it, when the tresor is mounted and the file is there. </summary>
        public void GetImageFromRelPath()
        {
            if (TresorPath == null || RelPath == null || IsDeleted)
                return;
            try
            {
                string fullPath = Path.Combine(TresorPath, RelPath);
                if (!File.Exists(fullPath))
                    return;
                using (var icon = System.Drawing.Icon.ExtractAssociatedIcon(fullPath))
                {
                    FileImage = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty,
                        System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
            }
            catch
            {
            }
        }

        public SelectedContentType GetContentType()
        {
            return SelectedContentType.RecentItem;
        }
    }
}
