using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// One line of the activity wall: a group of the core's activities (one user, one kind of action, one period);
    /// opened, it lists the group's activities, which the model resolves on ResolveCommand.
    /// </summary>
    public class ActivityGroupViewModel : ViewModelBase
    {
        private bool isNotHidden;
        private bool resolvingDetails;

        internal ActivityGroupViewModel(ActivityWallViewModel host)
        {
            Host = host;
            ResolvedActivities = new ObservableCollection<DetailedFileActivityViewModel>();
            ResolveCommand = new DelegateCommand(arg =>
            {
                ResolvingDetails = true;
                Host?.ResolveCommand?.Execute(this);
            });
            HideResolvedCommand = new DelegateCommand(arg => IsNotHidden = false);
        }

        internal ActivityGroupViewModel(ActivityWallViewModel host, AActivityGroup group, AActivityChangestamps changestamps)
            : this(host)
        {
            AActivityGroup = group;
            Changestamps = changestamps;
            ModifierUserEmail = group.ModifierUserEmail;
            Timestamp = group.NewestDate;
            ActivityActionType = group.Action;
            ActivityCategoryType = group.Category;
            Count = (int)group.Count;
        }

        internal ActivityWallViewModel Host { get; private set; }
        public AActivityGroup AActivityGroup { get; private set; }
        public AActivityChangestamps Changestamps { get; protected set; }
        public string ModifierUserEmail { get; protected set; }
        public DateTime Timestamp { get; protected set; }
        public ActivityAction ActivityActionType { get; protected set; }
        public ActivityCategory ActivityCategoryType { get; protected set; }
        public int Count { get; protected set; }
        public ObservableCollection<DetailedFileActivityViewModel> ResolvedActivities { get; private set; }
        public ICommand ResolveCommand { get; private set; }
        public ICommand HideResolvedCommand { get; private set; }

        public string ModifierName
        {
            get
            {
                string name;
                if (Host != null && ModifierUserEmail != null && Host.EmailNames.TryGetValue(ModifierUserEmail, out name))
                    return name;
                return ModifierUserEmail;
            }
        }

        public bool IsNotHidden
        {
            get { return isNotHidden; }
            set
            {
                if (isNotHidden == value)
                    return;
                isNotHidden = value;
                NotifyPropertyChanged("IsNotHidden");
            }
        }

        public bool ResolvingDetails
        {
            get { return resolvingDetails; }
            set
            {
                if (resolvingDetails == value)
                    return;
                resolvingDetails = value;
                NotifyPropertyChanged("ResolvingDetails");
            }
        }

        /// <summary> Lists the group's resolved activities; those the core did not hand over stand as one unresolved line. </summary>
        public void RefreshResolvedActivities(IEnumerable<AActivityEvent> activities)
        {
            ResolvedActivities.Clear();
            foreach (var activity in activities)
            {
                ResolvedActivities.Add(new DetailedFileActivityViewModel(Host, activity, activity.Changestamps));
            }
            int unresolved = Count - ResolvedActivities.Count;
            if (unresolved > 0 && AActivityGroup != null)
            {
                ResolvedActivities.Add(new UnresolvedActivityViewModel(Host, new UnresolvedActivity(unresolved, AActivityGroup)));
            }
        }
    }
}
