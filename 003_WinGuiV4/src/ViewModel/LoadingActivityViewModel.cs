/*
 * Models two placeholder entries for the activity wall: one at the end of the group list while
 * activities load, and one at the end of a version list. Each starts in the loading state. Each
 * setter raises change notifications only when the value really changes, and also announces the
 * properties computed from it so bound views refresh them.
 */
namespace WinGuiV4.ViewModel
{
    class LoadingActivityWallViewModel : ActivityGroupViewModel
    {
        bool loadingTodayLong;
        bool loading;

        public LoadingActivityWallViewModel(ActivityWallViewModel host)
            : base(host)
        {
            // The fields start false, so assigning true through the setters announces the initial
            // state.
            LoadingTodayLong = true;
            Loading = true;
        }

        public bool LoadingTodayLong
        {
            get { return this.loadingTodayLong; }
            set
            {
                if (this.loadingTodayLong != value)
                {
                    this.loadingTodayLong = value;
                    // LoadingText is computed from this flag, so it is announced too: true gives
                    // the initializing text and false gives the loading text.
                    NotifyPropertyChanged("LoadingText");
                    NotifyPropertyChanged("LoadingTodayLong");
                }
            }
        }

        public string LoadingText
        {
            get { return LoadingTodayLong ? Properties.Resources.ActivityWall_Loading_Initializing : Properties.Resources.ActivityWall_Loading_Loading; }
        }

        public string NoMoreToShow
        {
            get { return Properties.Resources.ActivityWall_Loading_Done; }
        }

        public bool Loading
        {
            get
            {
                return this.loading;
            }
            set
            {
                if (this.loading != value)
                {
                    this.loading = value;
                    // LoadingMore is computed from Loading, so it is announced again here.
                    NotifyPropertyChanged("LoadingMore");
                    NotifyPropertyChanged("Loading");
                }
            }
        }

        public bool LoadingMore
        {
            get
            {
                // True only while loading and once the host holds at least one group. For example,
                // Loading true with zero groups gives false.
                return this.Loading && this.Host.ActivityGroups.Count > 0;
            }
        }
    }

    public class LoadingVersionActivityWallViewModel : ActivityOccurenceViewModel
    {
        bool loading;

        public bool Loading
        {
            get
            {
                return this.loading;
            }
            set
            {
                if (this.loading != value)
                {
                    this.loading = value;
                    NotifyPropertyChanged("Loading");
                }
            }
        }

        public LoadingVersionActivityWallViewModel()
            : base()
        {
            // Going through the setter raises the notification for the initial true state.
            Loading = true;
        }

        public string NoMoreToShow
        {
            get { return Properties.Resources.ActivityWall_Loading_VerisonsDone; }
        }
    }
}
