/*
 * Directory placeholder view model adding a Progress value; the setter raises
 * NotifyPropertyChanged only on a real change, and the "Progress" string must match the property
 * name for bindings to update.
 */
using System;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    public class FsDirectoryPlaceholderViewModel : FsDirectoryViewModel
    {
        int _progress;
        public int Progress
        {
            get { return _progress; }
            set
            {
                if (_progress == value) return;
                _progress = value;
                NotifyPropertyChanged("Progress");
            }
        }

        public FsDirectoryPlaceholderViewModel(CloudBrowserViewModel host, String name, String relPath) : base(host, name, relPath)
        {
        }

    }
}
