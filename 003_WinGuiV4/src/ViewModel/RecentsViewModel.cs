using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The recents page: the files changed lately in the user's tresors, newest first under a line per time frame,
    /// with the tresor and activity filters that the core keeps. RecentsModel fills it and sets its commands.
    /// </summary>
    public class RecentsViewModel : ViewModelBase
    {
        private RecentItemViewModel selectedRecentItem;
        private bool isFirstLoading;
        private bool isFinishedLoading;
        private bool isLoading;
        private bool isAnyActivityFilterActive;
        private bool isAnyFilterActive;
        private int freshRecentCount;
        private string activityFilterText;

        public RecentsViewModel()
        {
            RecentItems = new ObservableCollection<RecentItemViewModel>();
            TresorList = new ObservableCollection<SelectableTresorViewModel>();
            ActivityFilters = new ObservableCollection<RecentActivityFilterViewModel>
            {
                new RecentActivityFilterViewModel(ActivityAction.FileCreate, Resources.Recents_ActivityFilter_Create),
                new RecentActivityFilterViewModel(ActivityAction.FileUpdate, Resources.Recents_ActivityFilter_Edit),
                new RecentActivityFilterViewModel(ActivityAction.FileDelete, Resources.Recents_ActivityFilter_Delete),
                new RecentActivityFilterViewModel(ActivityAction.FileRename, Resources.Recents_ActivityFilter_Rename),
                new RecentActivityFilterViewModel(ActivityAction.FileMove, Resources.Recents_ActivityFilter_Move),
                new RecentActivityFilterViewModel(ActivityAction.FileCopy, Resources.Recents_ActivityFilter_Copy),
            };
            UpdateActivityFilterTextText();
        }

        public ObservableCollection<RecentItemViewModel> RecentItems { get; private set; }
        public ObservableCollection<SelectableTresorViewModel> TresorList { get; private set; }
        public ObservableCollection<RecentActivityFilterViewModel> ActivityFilters { get; private set; }

        public ICommand CreateLinkCommand { get; set; }
        public ICommand UploadSomethingCommand { get; set; }
        public ICommand SeeVersionsCommand { get; set; }
        public ICommand OpenLocationCommand { get; set; }
        public ICommand OpenFileCommand { get; set; }
        public ICommand OpenInExplorerCommand { get; set; }
        public ICommand LoadFileDataCommand { get; set; }
        public ICommand UpdateTresorListCommand { get; set; }
        public ICommand SetTresorsFilterCommand { get; set; }
        public ICommand SetActivityFilterCommand { get; set; }

        public bool IsContextMenuForOneRecentOpen { get; set; }
        public bool SavingFilter { get; set; }
        public double TresorChooserPopupHeight { get; set; }
        public bool PinnedTresorsFilterSelected { get; set; }
        public bool OnlyPinnedTresorsFilterSelected { get; set; }
        public bool MyTresorsFilterSelected { get; set; }
        public bool OnlyMyTresorsFilterSelected { get; set; }
        public bool TresorsSharedWithMeSelected { get; set; }
        public bool OnlyTresorsSharedWithMeSelected { get; set; }
        public bool SyncedTresorsSelected { get; set; }
        public bool OnlySyncedTresorsSelected { get; set; }
        public int FilteredTresorCount { get; set; }
        public string FilteredTresorNameIfOnlyOne { get; set; }

        public RecentItemViewModel SelectedRecentItem
        {
            get { return selectedRecentItem; }
            set { selectedRecentItem = value; NotifyPropertyChanged("SelectedRecentItem"); }
        }

        public bool IsFirstLoading
        {
            get { return isFirstLoading; }
            set { isFirstLoading = value; NotifyPropertyChanged("IsFirstLoading"); }
        }

        public bool IsFinishedLoading
        {
            get { return isFinishedLoading; }
            set { isFinishedLoading = value; NotifyPropertyChanged("IsFinishedLoading"); }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; NotifyPropertyChanged("IsLoading"); }
        }

        public bool IsAnyActivityFilterActive
        {
            get { return isAnyActivityFilterActive; }
            set { isAnyActivityFilterActive = value; NotifyPropertyChanged("IsAnyActivityFilterActive"); }
        }

        public bool IsAnyFilterActive
        {
            get { return isAnyFilterActive; }
            set { isAnyFilterActive = value; NotifyPropertyChanged("IsAnyFilterActive"); }
        }

        public int FreshRecentCount
        {
            get { return freshRecentCount; }
            set { freshRecentCount = value; NotifyPropertyChanged("FreshRecentCount"); }
        }

        public string ActivityFilterText
        {
            get { return activityFilterText; }
            private set { activityFilterText = value; NotifyPropertyChanged("ActivityFilterText"); }
        }

        public void UpdateTresorList()
        {
            UpdateTresorListCommand?.Execute(this);
        }

        public void SetTresorsFilter()
        {
            SetTresorsFilterCommand?.Execute(this);
        }

        /// <summary> Keeps the selection as saved and tells which kinds of change are shown. </summary>
        public void UpdateActivityFilterTextText()
        {
            var selected = ActivityFilters.Where(x => x.IsSelected).ToList();
            foreach (var filter in ActivityFilters)
                filter.OriginalSelected = filter.IsSelected;
            if (selected.Count == ActivityFilters.Count)
                ActivityFilterText = Resources.Recents_ActivityFilter_AllActivity;
            else if (selected.Count == 1)
                ActivityFilterText = selected[0].Name;
            else
                ActivityFilterText = Resources.Recents_ActivityFilter_SomeActivity;
        }

        public void AddRecentGroup(AActivityGroup group, AActivityChangestamps changestamps, IRuntimeId tresorId, string tresorName, string tresorPath)
        {
            var groupVm = new RecentGroupViewModel(this, group, changestamps, tresorId, tresorName, tresorPath);
            foreach (var activity in group.FileActivities.Where(x => !string.IsNullOrEmpty(x.FilePath)).Distinct(new GuiModel.RecentItemNameComparer()))
                groupVm.GroupItems.Add(new RecentItemViewModel(this, activity, activity.Changestamps, tresorId, tresorName, tresorPath, groupVm));
            insert(groupVm);
        }

        public void AddOneRecent(AFileActivity activity, AActivityChangestamps changestamps, IRuntimeId tresorId, string tresorName, string tresorPath,
            bool changedMoreTimes, int count)
        {
            var item = new RecentItemViewModel(this, activity, changestamps, tresorId, tresorName, tresorPath);
            item.ChangeCount = changedMoreTimes ? count : 1;
            insert(item);
        }

        public void DeleteOneRecent(AFileActivity activity, AActivityChangestamps changestamps)
        {
            foreach (var item in RecentItems.Where(x => Equals(x.Changestamps, changestamps)).ToList())
                RecentItems.Remove(item);
        }

        /// <summary> Tells each item the time frame that it falls in, as of now. </summary>
        public void UpdateTimeFrames()
        {
            var now = DateTime.Now;
            foreach (var item in RecentItems)
                item.TimeFrame = TimeFrameOf(item.Timestamp, now);
        }

        private void insert(RecentItemViewModel item)
        {
            var same = RecentItems.FirstOrDefault(x => Equals(x.Changestamps, item.Changestamps));
            if (same != null)
                RecentItems.Remove(same);
            int index = 0;
            while (index < RecentItems.Count && RecentItems[index].Timestamp >= item.Timestamp)
                index++;
            RecentItems.Insert(index, item);
            item.TimeFrame = TimeFrameOf(item.Timestamp, DateTime.Now);
        }

        internal static string TimeFrameOf(DateTime timestamp, DateTime now)
        {
            if (now - timestamp < TimeSpan.FromHours(1))
                return Resources.Recents_JustNowHeader;
            var today = now.Date;
            if (timestamp >= today)
                return Resources.Recents_TodayHeader;
            var firstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            if (timestamp >= today.AddDays(-(((int)today.DayOfWeek - (int)firstDayOfWeek + 7) % 7)))
                return Resources.Recents_ThisWeekHeader;
            var monthStart = new DateTime(today.Year, today.Month, 1);
            if (timestamp >= monthStart)
                return Resources.Recents_ThisMonthHeader;
            if (timestamp >= monthStart.AddMonths(-1))
                return Resources.Recents_LastMonthHeader;
            return Resources.Recents_OlderHeader;
        }
    }
}
