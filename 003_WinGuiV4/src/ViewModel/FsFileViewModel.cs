using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Viewmodel for cloud browser files
    /// </summary>
    public class FsFileViewModel : FsEntryViewModel
    {
        private UInt64 _sizeInBytes;
        private DateTime _date;
        private bool _isDateAvailable;
        private bool _isSizeAvailable;
        private ImageSource _bigFileImage;
        private bool _hasLoadedValidThumbnail;
        private bool _hasLoadedFileInfo;
        private bool _isNotExists;
        private bool _downloading;
        private string _guiName;

        #region commands
        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand EncryptedLinkCommand { get; set; }
        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand GetLinkUrlCommand { get; set; }
        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand EditLinkCommand { get; set; }
        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand RevokeLinkCommand { get; set; }
        #endregion

        public UInt64 SizeInBytes
        {
            get { return _sizeInBytes; }
            set
            {
                if (_sizeInBytes == value) return;
                _sizeInBytes = value;
                NotifyPropertyChanged("SizeInBytes");
            }
        }

        /// <summary>
        /// Last modification
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                if (_date == value) return;
                _date = value;
                NotifyPropertyChanged("Date");
            }
        }

        public bool IsDateAvailable
        {
            get { return _isDateAvailable; }
            set
            {
                if (_isDateAvailable == value) return;
                _isDateAvailable = value;
                NotifyPropertyChanged("IsDateAvailable");
            }
        }

        public bool IsSizeAvailable
        {
            get { return _isSizeAvailable; }
            set
            {
                if (_isSizeAvailable == value) return;
                _isSizeAvailable = value;
                NotifyPropertyChanged("IsSizeAvailable");
            }
        }

        /// <summary>
        /// The thumbnail of the file; null shows the icon of its FileType
        /// </summary>
        public ImageSource BigFileImage
        {
            get { return _bigFileImage; }
            set
            {
                if (_bigFileImage == value) return;
                _bigFileImage = value;
                NotifyPropertyChanged("BigFileImage");
            }
        }

        public bool HasLoadedValidThumbnail
        {
            get { return _hasLoadedValidThumbnail; }
            set
            {
                if (_hasLoadedValidThumbnail == value) return;
                _hasLoadedValidThumbnail = value;
                NotifyPropertyChanged("HasLoadedValidThumbnail");
            }
        }

        public bool HasLoadedFileInfo
        {
            get { return _hasLoadedFileInfo; }
            set
            {
                if (_hasLoadedFileInfo == value) return;
                _hasLoadedFileInfo = value;
                NotifyPropertyChanged("HasLoadedFileInfo");
            }
        }

        /// <summary>
        /// True if the cloud has no such file (any more)
        /// </summary>
        public bool IsNotExists
        {
            get { return _isNotExists; }
            set
            {
                if (_isNotExists == value) return;
                _isNotExists = value;
                NotifyPropertyChanged("IsNotExists");
            }
        }

        public bool CanCreateLiveLink { get; set; }

        public override bool CanBeShared { get { return CanCreateLiveLink && !IsPlaceholder; } }

        public bool CanOpen { get { return !IsPlaceholder; } }

        /// <summary>
        /// True while the file is being downloaded
        /// </summary>
        public bool Downloading
        {
            get { return _downloading; }
            set
            {
                if (_downloading == value) return;
                _downloading = value;
                NotifyPropertyChanged("Downloading");
            }
        }

        /// <summary>
        /// The name shown and edited in the list: a new name renames the file (RenameFileCommand with the file, the old and the new name)
        /// </summary>
        public string GuiName
        {
            get { return _guiName ?? Name; }
            set
            {
                var old = GuiName;
                if (old == value) return;
                _guiName = value;
                NotifyPropertyChanged("GuiName");
                if (!string.IsNullOrEmpty(value))
                    Host?.RenameFileCommand?.Execute(new Tuple<FsFileViewModel, string, string>(this, old, value));
            }
        }

        /// <summary>
        /// Shows the file's name again (a rename failed)
        /// </summary>
        public void ResetGuiName()
        {
            _guiName = null;
            NotifyPropertyChanged("GuiName");
        }

        public bool IsReader { get { return Host != null && Host.IsReader; } }
        public bool IsMultiSelect { get { return Host != null && Host.IsMultiSelectionActive; } }

        /// <summary>
        /// True if only files are selected
        /// </summary>
        public bool IsFileSelect { get { return Host != null && (Host.SelectedItems == null || Host.SelectedItems.All(x => x is FsFileViewModel)); } }

        /// <summary>
        /// True if the user may remove the file's DRM protection
        /// </summary>
        public bool IsRmsRemoveable
        {
            get
            {
                return IsRmsDocument && Host != null && Host.IsRmsTresor
                    && (Host.Permission == TresorPermissionType.AdminType || Host.Permission == TresorPermissionType.UserType);
            }
        }

        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand OpenExplorerAndSelectCommand { get; set; }
        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand RemoveDrmIndividuallyCommand { get; set; }

        /// <summary>
        /// True if its thumbnail is loaded only when it is scrolled into view
        /// </summary>
        public bool UseLazyIconLoad { get; private set; }

        public KnownFileTypes FileType { get; private set; }

        /// <summary>
        /// For GUI testing
        /// </summary>
        public FsFileViewModel()
        {
            Name = "TestFile.txt";
        }

        public FsFileViewModel(CloudBrowserViewModel host, string name, string relPath, bool useLazyIconLoad = false)
            : base(host, name, relPath)
        {
            Type = PathType.File;
            UseLazyIconLoad = useLazyIconLoad;
            FileType = GetKnownFileType(name);
            Description = CommonUtils.GetTrueExtension(name);

            OpenCommand = new DelegateCommand(sender => Host.OpenFileCommand.Execute(this));
            EncryptedLinkCommand = new DelegateCommand(sender => Host.CreateEncryptedLinkForFileCommand.Execute(this));
            GetLinkUrlCommand = new DelegateCommand(sender => Host.GetLinkUrlCommand.Execute(this));
            EditLinkCommand = new DelegateCommand(sender => Host.EditLinkCommand.Execute(this));
            RevokeLinkCommand = new DelegateCommand(sender => Host.RevokeLinkCommand.Execute(this));
            OpenExplorerAndSelectCommand = new DelegateCommand(sender => Host.OpenExplorerAndSelectCommand.Execute(this));
            RemoveDrmIndividuallyCommand = new DelegateCommand(sender => Host.RemoveDrmIndividuallyFromFileCommand.Execute(this));
        }

        /// <summary>
        /// Drops the thumbnail: the view shows the icon of the file's type
        /// </summary>
        public void LoadFileBigFileImages()
        {
            BigFileImage = null;
            HasLoadedValidThumbnail = false;
        }

        internal static KnownFileTypes GetKnownFileType(string name)
        {
            switch ((Path.GetExtension(name ?? "") ?? "").ToLowerInvariant())
            {
                case ".bmp": return KnownFileTypes.Bitmap;
                case ".tif": case ".tiff": return KnownFileTypes.Tiff;
                case ".jpg": case ".jpeg": return KnownFileTypes.Jpeg;
                case ".png": case ".gif": case ".ico": return KnownFileTypes.Image;
                case ".pdf": return KnownFileTypes.Pdf;
                case ".ppdf": return KnownFileTypes.Ppdf;
                case ".xls": case ".xlsx": case ".csv": return KnownFileTypes.Excel;
                case ".doc": case ".docx": case ".rtf": return KnownFileTypes.Word;
                case ".ppt": case ".pptx": return KnownFileTypes.Presentation;
                case ".txt": case ".log": return KnownFileTypes.Textfile;
                case ".zip": case ".rar": case ".7z": case ".gz": return KnownFileTypes.Zipped;
                case ".mp4": case ".avi": case ".mov": case ".mkv": case ".wmv": return KnownFileTypes.Video;
                case ".mp3": case ".wav": case ".flac": case ".wma": return KnownFileTypes.Music;
                case ".exe": case ".msi": return KnownFileTypes.Runnable;
                case ".cs": case ".cpp": case ".h": case ".js": case ".py": case ".java": case ".xml": case ".html": return KnownFileTypes.Code;
                case ".bat": case ".cmd": return KnownFileTypes.Bat;
                case ".dmg": return KnownFileTypes.Dmg;
                case ".key": return KnownFileTypes.Keynote;
                case ".numbers": return KnownFileTypes.Numbers;
                case ".pages": return KnownFileTypes.Pages;
                default: return KnownFileTypes.Unknown;
            }
        }
    }
}
