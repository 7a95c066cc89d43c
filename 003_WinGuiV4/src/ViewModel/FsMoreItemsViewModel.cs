namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The selection of several entries in the cloud browser (shown in the selected-content panel)
    /// </summary>
    public class FsMoreItemsViewModel : ViewModelBase
    {
        public CloudBrowserViewModel Host { get; private set; }
        public int Files { get; private set; }
        public int Directories { get; private set; }

        public FsMoreItemsViewModel(CloudBrowserViewModel host, int files, int directories)
        {
            Host = host;
            Files = files;
            Directories = directories;
        }
    }
}
