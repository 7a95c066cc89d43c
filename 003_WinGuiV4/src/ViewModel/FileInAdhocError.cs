/*
 * Holds one file's full path, display name and error kind, and turns the error kind into a
 * localized message for binding. The constructor sets the path and takes the display name from its
 * last segment. Each setter raises a change notification only when the value really differs, and a
 * change of error kind also refreshes the derived message.
 */
using System.IO;
using WinGuiV4.Properties;

namespace WinGuiV4.ViewModel
{
    public class FileInAdhocError : ViewModelBase
    {
        private string _fullFsPath;
        private string _name;
        private AdhocErrorType _errorType;

        public string FullFsPath
        {
            get { return _fullFsPath; }
            set
            {
                // Ordinal comparison, so values differing only in case count as a change; two
                // nulls count as equal and raise nothing.
                if (string.Equals(_fullFsPath, value, System.StringComparison.Ordinal))
                    return;
                _fullFsPath = value;
                NotifyPropertyChanged("FullFsPath");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                    return;
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public AdhocErrorType ErrorType
        {
            get { return _errorType; }
            set
            {
                if (_errorType == value)
                    return;
                _errorType = value;
                // ErrorString has no backing field and is read from ErrorType, so bindings to it
                // only refresh because of this extra notification.
                NotifyPropertyChanged("ErrorString");
                NotifyPropertyChanged("ErrorType");
            }
        }

        public string ErrorString
        {
            get
            {
                switch (ErrorType)
                {
                    case AdhocErrorType.FileTooBig:
                        return Resources.CloudBrowser_ErrorPanel_BigFile;
                    case AdhocErrorType.PermissionProblem:
                        return Resources.CloudBrowser_ErrorPanel_Permission;
                    case AdhocErrorType.NetworkProblem:
                        return Resources.CloudBrowser_ErrorPanel_Network;
                    case AdhocErrorType.FileOpenProblem:
                        return Resources.CloudBrowser_ErrorPanel_FileIsOpen;
                    case AdhocErrorType.FileAlreadyExists:
                        return Resources.CloudBrowser_ErrorPanel_FileOrDirectoryAlreadyExists;
                    // Any enum value not named above falls back to the unknown-error text.
                    default:
                        return Resources.CloudBrowser_ErrorPanel_Unknown;
                }
            }
        }

        public FileInAdhocError(string filePath)
        {
            FullFsPath = filePath;
            // For example, "C:\tmp\report.pdf" gives "report.pdf", while a path ending in a
            // separator gives an empty name.
            Name = Path.GetFileName(filePath);
        }
    }
}
