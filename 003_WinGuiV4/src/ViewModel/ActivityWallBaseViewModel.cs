using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// What the activity wall window asks of the wall it shows, be it a tresor's activities or a file's versions.
    /// </summary>
    public abstract class ActivityWallBaseViewModel : ViewModelBase
    {
        public ICommand LoadSomeHistoryCommand { get; set; }
    }
}
