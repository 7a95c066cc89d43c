using System.Collections.ObjectModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The versions of one file, newest first, as the activity wall window shows them (VersionActivityModel fills it).
    /// </summary>
    public class VersionActivityViewModel : ActivityWallBaseViewModel
    {
        public VersionActivityViewModel(string fileName)
        {
            FileName = fileName;
            Versions = new ObservableCollection<ActivityOccurenceViewModel>();
            LoadingItem = new LoadingVersionActivityWallViewModel();
        }

        public string FileName { get; private set; }
        public ObservableCollection<ActivityOccurenceViewModel> Versions { get; private set; }
        public LoadingVersionActivityWallViewModel LoadingItem { get; private set; }
    }
}
