using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The activity wall of a tresor: the core's activity groups, newest first under a line per period, filtered by the
    /// member who acted and the kind of activity. ActivityWallModel fills it and sets its commands.
    /// </summary>
    internal class ActivityWallViewModel : ActivityWallBaseViewModel
    {
        private readonly List<ActivityGroupViewModel> allItems = new List<ActivityGroupViewModel>();
        private long newestChangestampSum = -1;
        private FilteringUser selectedUser;
        private FilterByActivity selectedActivityFilter = FilterByActivity.AllActivities;
        private bool exportingHistory;
        private bool limitReached;

        public ActivityWallViewModel()
        {
            ActivityGroups = new ObservableCollection<ActivityGroupViewModel>();
            FilteringUsers = new ObservableCollection<FilteringUser>();
            EmailNames = new Dictionary<string, string>();
            LoadingItem = new LoadingActivityWallViewModel(this);
        }

        public ObservableCollection<ActivityGroupViewModel> ActivityGroups { get; private set; }
        public ObservableCollection<FilteringUser> FilteringUsers { get; private set; }
        public Dictionary<string, string> EmailNames { get; private set; }
        public LoadingActivityWallViewModel LoadingItem { get; private set; }
        public string TresorName { get; private set; }
        public string MountPath { get; private set; }
        public string CurrentUserEmail { get; private set; }
        public bool CanUpgrade { get; private set; }

        public ICommand ExportCommand { get; set; }
        public ICommand OpenInExplorerCommand { get; set; }
        public ICommand DownloadFileCommand { get; set; }
        public ICommand OpenWithDriveCommand { get; set; }
        public ICommand OpenLocationCommand { get; set; }
        public ICommand ResolveCommand { get; set; }
        public ICommand GetLinkCommand { get; set; }

        public FilterByActivity[] ActivityFilters
        {
            get { return (FilterByActivity[])Enum.GetValues(typeof(FilterByActivity)); }
        }

        public FilteringUser SelectedUser
        {
            get { return selectedUser; }
            set
            {
                selectedUser = value;
                NotifyPropertyChanged("SelectedUser");
            }
        }

        public FilterByActivity SelectedActivityFilter
        {
            get { return selectedActivityFilter; }
            set
            {
                selectedActivityFilter = value;
                NotifyPropertyChanged("SelectedActivityFilter");
            }
        }

        public bool ExportingHistory
        {
            get { return exportingHistory; }
            set
            {
                exportingHistory = value;
                NotifyPropertyChanged("ExportingHistory");
            }
        }

        public bool LimitReached
        {
            get { return limitReached; }
            set
            {
                limitReached = value;
                NotifyPropertyChanged("LimitReached");
            }
        }

        public bool LoadingHistory
        {
            get { return LoadingItem.Loading; }
            set
            {
                LoadingItem.Loading = value;
                if (!value)
                    LoadingItem.LoadingTodayLong = false;
                NotifyPropertyChanged("LoadingHistory");
            }
        }

        public void InitializeActivityWall(string tresorName, string mountPathOrNull, Action<string> navigateToRelPath, string currentUserEmail, bool canUpgrade)
        {
            TresorName = tresorName;
            MountPath = mountPathOrNull;
            CurrentUserEmail = currentUserEmail;
            CanUpgrade = canUpgrade;
            FilteringUsers.Add(new FilteringUser(null, Properties.Resources.ActivityWall_Filter_Everyone));
            if (currentUserEmail != null)
                FilteringUsers.Add(new FilteringUser(currentUserEmail, Properties.Resources.ActivityWall_You));
            SelectedUser = FilteringUsers[0];
        }

        public void CustomAdd(FilteringUser user)
        {
            if (!FilteringUsers.Any(x => x.Email == user.Email))
                FilteringUsers.Add(user);
        }

        /// <summary> An activity newer than every one shown so far arrived since the wall was loaded: it goes on top. </summary>
        public bool CheckIfToday(AActivityChangestamps changestamps)
        {
            return sumOf(changestamps) > newestChangestampSum;
        }

        public void InsertTodayItem(AActivityEvent activity, AActivityChangestamps changestamps)
        {
            addItem(new DetailedFileActivityViewModel(this, activity, changestamps));
        }

        public void InsertTodayItem(AActivityGroup group, AActivityChangestamps changestamps)
        {
            addItem(new ActivityGroupViewModel(this, group, changestamps));
        }

        public void ExtendActivityListWithMoreHistory(AActivityEvent activity, AActivityChangestamps changestamps)
        {
            addItem(new DetailedFileActivityViewModel(this, activity, changestamps));
        }

        public void ExtendActivityListWithMoreHistory(AActivityGroup group, AActivityChangestamps changestamps)
        {
            addItem(new ActivityGroupViewModel(this, group, changestamps));
        }

        public void DeleteOneItem(AActivityChangestamps changestamps)
        {
            if (allItems.RemoveAll(x => Equals(x.Changestamps, changestamps)) > 0)
                RefreshFilters();
        }

        public void ClearEverything()
        {
            allItems.Clear();
            ActivityGroups.Clear();
        }

        public void RefreshFilters()
        {
            ActivityGroups.Clear();
            foreach (var item in BuildWall(allItems, SelectedActivityFilter, SelectedUser?.Email, DateTime.Today, name => new SeparatorActivityViewModel(name, this)))
                ActivityGroups.Add(item);
            LoadingItem.NotifyPropertyChanged("LoadingMore");
        }

        private void addItem(ActivityGroupViewModel item)
        {
            allItems.Add(item);
            newestChangestampSum = Math.Max(newestChangestampSum, sumOf(item.Changestamps));
            RefreshFilters();
        }

        private static long sumOf(AActivityChangestamps changestamps)
        {
            if (changestamps == null)
                return 0;
            return changestamps.FileChangestamp + changestamps.PermissionChangestamp + changestamps.EncryptedLinkChangestamp +
                changestamps.InvitationLinkChangestamp + changestamps.LiveLinkChangestamp;
        }

        /// <summary> The items that pass the filters, newest first, with a separator line before each period (today, yesterday, this week...). </summary>
        internal static List<ActivityGroupViewModel> BuildWall(IEnumerable<ActivityGroupViewModel> items, FilterByActivity filter, string userEmail,
            DateTime today, Func<string, ActivityGroupViewModel> separator)
        {
            var wall = new List<ActivityGroupViewModel>();
            string period = null;
            foreach (var item in items.Where(x => PassesFilter(filter, userEmail, x.ActivityCategoryType, x.ActivityActionType, x.ModifierUserEmail))
                .OrderByDescending(x => x.Timestamp))
            {
                var itemPeriod = PeriodName(item.Timestamp.Date, today);
                if (itemPeriod != period)
                {
                    period = itemPeriod;
                    wall.Add(separator(period));
                }
                wall.Add(item);
            }
            return wall;
        }

        internal static string PeriodName(DateTime day, DateTime today)
        {
            if (day >= today)
                return Properties.Resources.ActivityWall_Today;
            if (day == today.AddDays(-1))
                return Properties.Resources.ActivityWall_Yesterday;
            var firstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            var weekStart = today.AddDays(-(((int)today.DayOfWeek - (int)firstDayOfWeek + 7) % 7));
            if (day >= weekStart)
                return Properties.Resources.ActivityWall_ThisWeek;
            if (day >= weekStart.AddDays(-7))
                return Properties.Resources.ActivityWall_LastWeek;
            var monthStart = new DateTime(today.Year, today.Month, 1);
            if (day >= monthStart)
                return Properties.Resources.ActivityWall_ThisMonth;
            if (day >= monthStart.AddMonths(-1))
                return Properties.Resources.ActivityWall_LastMonth;
            if (day.Year == today.Year)
                return Properties.Resources.ActivityWall_ThisYear;
            if (day.Year == today.Year - 1)
                return Properties.Resources.ActivityWall_LastYear;
            return Properties.Resources.ActivityWall_Older;
        }

        internal static bool PassesFilter(FilterByActivity filter, string userEmail, ActivityCategory category, ActivityAction action, string modifierEmail)
        {
            if (userEmail != null && !string.Equals(userEmail, modifierEmail, StringComparison.OrdinalIgnoreCase))
                return false;
            switch (filter)
            {
                case FilterByActivity.AllFileActivities:
                    return category == ActivityCategory.File;
                case FilterByActivity.AllMemberActivities:
                    return category == ActivityCategory.Permission;
                case FilterByActivity.FileAdded:
                    return category == ActivityCategory.File && action == ActivityAction.FileCreate;
                case FilterByActivity.FileEdited:
                    return category == ActivityCategory.File && action == ActivityAction.FileUpdate;
                case FilterByActivity.FileDeleted:
                    return category == ActivityCategory.File && action == ActivityAction.FileDelete;
                case FilterByActivity.MemberJoined:
                    return category == ActivityCategory.Permission && action == ActivityAction.PermissionJoin;
                case FilterByActivity.MemberRoleChanged:
                    return category == ActivityCategory.Permission && action == ActivityAction.PermissionChange;
                case FilterByActivity.MemberLeft:
                    return category == ActivityCategory.Permission && action == ActivityAction.PermissionLeave;
                default:
                    return true;
            }
        }
    }
}
