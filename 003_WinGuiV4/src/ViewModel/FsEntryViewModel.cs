using System;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Base of the cloud browser's entries (files and directories) of a tresor.
    /// </summary>
    public abstract class FsEntryViewModel : ViewModelBase, ISelectedContentOperator
    {
        private string _name;
        private string _relPath;
        private string _description;
        private bool _isPlaceholder;
        private bool _isVisible;
        private bool _hasLink;
        private string _linkUrl;
        private ICommand _openCommand;
        private ICommand _copyTresorFileLinkCommand;

        /// <summary>
        /// The cloud browser that shows this entry
        /// </summary>
        public CloudBrowserViewModel Host { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Path of the entry relative to the tresor's root, with its name
        /// </summary>
        public string RelPath
        {
            get { return _relPath; }
            set
            {
                if (_relPath == value) return;
                _relPath = value;
                NotifyPropertyChanged("RelPath");
            }
        }

        public PathType Type { get; protected set; }

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value) return;
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// True while the entry is being uploaded (it is not in the cloud yet)
        /// </summary>
        public bool IsPlaceholder
        {
            get { return _isPlaceholder; }
            set
            {
                if (_isPlaceholder == value) return;
                _isPlaceholder = value;
                NotifyPropertyChanged("IsPlaceholder");
            }
        }

        /// <summary>
        /// True once the entry was scrolled into view (its thumbnail was asked for)
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value) return;
                _isVisible = value;
                NotifyPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// True while the name is being edited in the list (renaming)
        /// </summary>
        public bool IsEditingName
        {
            get { return _isEditingName; }
            set
            {
                if (_isEditingName == value) return;
                _isEditingName = value;
                NotifyPropertyChanged("IsEditingName");
            }
        }
        private bool _isEditingName;

        /// <summary>
        /// True if the entry is protected in an rms tresor
        /// </summary>
        public bool IsRmsDocument
        {
            get { return _isRmsDocument; }
            set
            {
                if (_isRmsDocument == value) return;
                _isRmsDocument = value;
                NotifyPropertyChanged("IsRmsDocument");
            }
        }

        /// <summary>
        /// True if a link can be made to it
        /// </summary>
        public virtual bool CanBeShared { get { return !IsPlaceholder; } }
        private bool _isRmsDocument;

        #region link
        public bool HasLink
        {
            get { return _hasLink; }
            set
            {
                if (_hasLink == value) return;
                _hasLink = value;
                NotifyPropertyChanged("HasLink");
            }
        }

        public string LinkUrl
        {
            get { return _linkUrl; }
            set
            {
                if (_linkUrl == value) return;
                _linkUrl = value;
                NotifyPropertyChanged("LinkUrl");
            }
        }

        public IRuntimeId LinkId { get; set; }
        public DateTime LinkCreationDate { get; set; }
        public string LinkCreatorEmail { get; set; }
        public string LinkCreatorFirstName { get; set; }
        public string LinkCreatorLastName { get; set; }
        public DateTime LinkExpirationDate { get; set; }
        public bool LinkHasExpiration { get; set; }
        public bool LinkHasPassword { get; set; }
        #endregion

        /// <summary>
        /// Opens the entry (forwards to its cloud browser)
        /// </summary>
        public ICommand OpenCommand
        {
            get { return _openCommand; }
            set
            {
                if (_openCommand == value) return;
                _openCommand = value;
                NotifyPropertyChanged("OpenCommand");
            }
        }

        /// <summary>
        /// Copies the zenlavo link of the entry's path (forwards to its cloud browser)
        /// </summary>
        public ICommand CopyTresorFileLinkCommand
        {
            get { return _copyTresorFileLinkCommand; }
            set
            {
                if (_copyTresorFileLinkCommand == value) return;
                _copyTresorFileLinkCommand = value;
                NotifyPropertyChanged("CopyTresorFileLinkCommand");
            }
        }

        /// <summary>
        /// For GUI testing
        /// </summary>
        protected FsEntryViewModel()
        {
        }

        public SelectedContentType GetContentType()
        {
            return Type == PathType.Directory ? SelectedContentType.Directory : SelectedContentType.File;
        }

        protected FsEntryViewModel(CloudBrowserViewModel host, string name, string relPath)
        {
            Host = host;
            Name = name;
            RelPath = relPath;
            Dispatcher = host?.Dispatcher;
            CopyTresorFileLinkCommand = new DelegateCommand(sender => Host.CopyTresorFileLinkCommand?.Execute(this));
        }
    }
}
