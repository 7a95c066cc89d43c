/*
 * File placeholder view model adding Progress; assigning the current value again is ignored,
 * otherwise the change is reported under the name "Progress".
 */
using System;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    public class FsFilePlaceholderViewModel : FsFileViewModel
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

        public FsFilePlaceholderViewModel(CloudBrowserViewModel host, String name, String relPath) : base(host, name, relPath)
        {
        }

    }
}
