using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The tresor list of the main window, with the commands of its entries (TresorsModel wires them).
    /// </summary>
    public class TresorsViewModel : ViewModelBase
    {
        public TresorsViewModel(MainWindowViewModel host)
        {
            Host = host;
            TresorList = new ObservableCollection<CommonTresorViewModel>();
        }

        /// <summary>The main window the list is part of.</summary>
        public MainWindowViewModel Host { get; private set; }

        public ObservableCollection<CommonTresorViewModel> TresorList { get; private set; }

        private CommonTresorViewModel selectedTresor;
        public CommonTresorViewModel SelectedTresor
        {
            get { return selectedTresor; }
            set
            {
                if (Equals(selectedTresor, value))
                    return;
                selectedTresor = value;
                NotifyPropertyChanged("SelectedTresor");
            }
        }

        private string tresorNameFilter;
        public string TresorNameFilter
        {
            get { return tresorNameFilter; }
            set
            {
                if (Equals(tresorNameFilter, value))
                    return;
                tresorNameFilter = value;
                NotifyPropertyChanged("TresorNameFilter");
            }
        }

        public ICommand RenameTresorCommand { get; set; }
        public ICommand ConnectTresorCommand { get; set; }
        public ICommand NewTresor { get; set; }
        public ICommand GetLinkCommand { get; set; }
        public ICommand EditLinkCommand { get; set; }
        public ICommand RevokeLinkCommand { get; set; }
        public ICommand OpenRelpathCommand { get; set; }
        public ICommand DisconnectTresor { get; set; }
        public ICommand LeaveTresor { get; set; }
        public ICommand RemoveTresor { get; set; }
        public ICommand OpenTresorInExplorer { get; set; }
        public ICommand RemoveDrmProtectionCommand { get; set; }
        public ICommand DeleteSelectiveSyncCommand { get; set; }
        public ICommand SelectiveSyncCommand { get; set; }
        public ICommand CloudBrowserCommand { get; set; }
        public ICommand DisconnectSyncCommand { get; set; }
        public ICommand ConnectSyncCommand { get; set; }
        public ICommand IsPinnedCommand { get; set; }
        public ICommand IsPinnedRemovedCommand { get; set; }
        public ICommand SyncNowCommand { get; set; }
        public ICommand ActivityWallCommand { get; set; }
        public ICommand LeaveBecauseOfFireOrDeleteTresor { get; set; }
        public ICommand AcceptInvitationCommand { get; set; }
        public ICommand DeclineInvitationCommand { get; set; }
        public ICommand MoreInvitationInfoCommand { get; set; }
        public ICommand ShareTresorCommand { get; set; }
        public ICommand ShareTresorTrueCommand { get; set; }
        public ICommand ShareTresorGetLinkCommand { get; set; }
        public ICommand CopyTresorPathLinkCommand { get; set; }
        public ICommand FileSearchCommand { get; set; }

        /// <summary>Set by the view: brings the entry into sight.</summary>
        public Action<CommonTresorViewModel> ScrollToTresor { get; set; }

        /// <summary>The view has been scrolled to the end of the list.</summary>
        public event Action ScrolledToEnd;

        public void RaiseScrolledToEnd()
        {
            ScrolledToEnd?.Invoke();
        }

        public CommonTresorViewModel GetTresorById(IRuntimeId id)
        {
            return TresorList.FirstOrDefault(x => x.Id != null && id != null && x.Id.Id == id.Id);
        }

        public void ScrollToTresorId(IRuntimeId id)
        {
            var tresor = GetTresorById(id);
            if (tresor != null)
                ScrollToTresor?.Invoke(tresor);
        }

        /// <summary>
        /// Orders the list: by the kind of the entry (invitations first, then pinned, then the other tresors), then by name; the selection stays.
        /// </summary>
        public void ReSort()
        {
            var selected = SelectedTresor;
            var sorted = Sorted(TresorList);
            for (int i = 0; i < sorted.Count; i++)
            {
                int old = TresorList.IndexOf(sorted[i]);
                if (old != i)
                    TresorList.Move(old, i);
            }
            SelectedTresor = selected;
        }

        /// <summary>ReSort after the changes being made now have been shown.</summary>
        public void DelayedReSort()
        {
            if (Dispatcher != null)
                Dispatcher.BeginInvoke(new Action(ReSort), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            else
                ReSort();
        }

        public static List<CommonTresorViewModel> Sorted(IEnumerable<CommonTresorViewModel> tresors)
        {
            return tresors.OrderBy(x => x.TresorVmType)
                          .ThenBy(x => x.Name ?? "", StringComparer.CurrentCultureIgnoreCase)
                          .ToList();
        }
    }
}
