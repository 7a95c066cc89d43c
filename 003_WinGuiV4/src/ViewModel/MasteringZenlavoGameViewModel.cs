using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The "Mastering Zenlavo" game (MasteringZenlavoGameWindow): the steps of the user's gamification campaign from the
    /// cloud info, which of them are done, and the commands the window runs for a step (set by the coach-mark side,
    /// GamificationHandler, that points at the place in the main window where the step is done).
    /// </summary>
    public class MasteringZenlavoGameViewModel : ViewModelBase
    {
        private readonly Func<CloudInfo> cloudInfo;

        public MasteringZenlavoGameViewModel(Func<CloudInfo> cloudInfo)
        {
            this.cloudInfo = cloudInfo;
            Items = new ObservableCollection<GameItemViewModel>();
            RefreshCommand = new DelegateCommand(_ => Refresh());
            ZenlavoWebCommand = new DelegateCommand(_ => Utilities.CommonUtils.NavigateToWebsite("https://web.vendor.example"));
            ZenlavoMobileCommand = new DelegateCommand(_ => Utilities.CommonUtils.NavigateToWebsite("https://vendor.example/download/mobile"));

            // The coach marks that show where a step is done (GamificationHandler) set these; until then the window's
            // hover and clicks on a step do nothing.
            var none = new DelegateCommand(_ => { });
            HideTooltipCommand = ShowNewTresorCommand = UploadFileCommand = ShowTresorShareCommand = none;
            ShowFileLinkSendCommand = ShowVisitMyAccountCommand = ShowAdminCenterCommand = ShowUserAssignCommand = none;
            Refresh();
        }

        public ObservableCollection<GameItemViewModel> Items { get; private set; }

        public ICommand RefreshCommand { get; private set; }
        public ICommand HideTooltipCommand { get; set; }
        public ICommand ZenlavoMobileCommand { get; set; }
        public ICommand ZenlavoWebCommand { get; set; }
        public ICommand ShowNewTresorCommand { get; set; }
        public ICommand UploadFileCommand { get; set; }
        public ICommand ShowTresorShareCommand { get; set; }
        public ICommand ShowFileLinkSendCommand { get; set; }
        public ICommand ShowVisitMyAccountCommand { get; set; }
        public ICommand ShowAdminCenterCommand { get; set; }
        public ICommand ShowUserAssignCommand { get; set; }

        private int _doneCount;
        /// <summary>The steps done so far.</summary>
        public int DoneCount
        {
            get { return _doneCount; }
            private set
            {
                if (_doneCount == value) return;
                _doneCount = value;
                NotifyPropertyChanged("DoneCount");
            }
        }

        private ulong _bonusSize;
        /// <summary>The storage bonus of the campaign.</summary>
        public ulong BonusSize
        {
            get { return _bonusSize; }
            private set
            {
                if (_bonusSize == value) return;
                _bonusSize = value;
                NotifyPropertyChanged("BonusSize");
            }
        }

        /// <summary>Reads the campaign's steps again from the last known cloud info: one item per step, numbered from 1.</summary>
        public void Refresh()
        {
            var campaign = cloudInfo?.Invoke()?.GamificationCampaigns?.FirstOrDefault();
            var steps = campaign?.Steps ?? new GamificationStep[0];
            Items.Clear();
            for (int i = 0; i < steps.Length; i++)
            {
                Items.Add(new GameItemViewModel
                {
                    Name = stepName(steps[i].Event),
                    Description = stepDescription(steps[i].Event),
                    Event = steps[i].Event,
                    IsDone = steps[i].Done,
                    ItemNumber = i + 1,
                    PercentOfTotal = (100 / steps.Length) + "%",
                });
            }
            BonusSize = campaign?.BonusSize ?? 0;
            DoneCount = Items.Count(x => x.IsDone);
        }

        /// <summary>The step's name: the event's name in the GUI (GamificationEvent_*).</summary>
        private static string stepName(GamificationEvent ev)
        {
            foreach (var alias in Enum.GetNames(typeof(GamificationEvent)))
                if (alias.StartsWith("GamificationEvent_", StringComparison.Ordinal) && (GamificationEvent)Enum.Parse(typeof(GamificationEvent), alias) == ev)
                    return alias.Substring("GamificationEvent_".Length);
            return ev.ToString();
        }

        /// <summary>The step's tooltip: the coach-mark text that shows where the step is done.</summary>
        private static string stepDescription(GamificationEvent ev)
        {
            switch (ev)
            {
                case GamificationEvent.GamificationEvent_CreateFolder: return Resources.MasteringZenlavo_ToolTip_CreateTresor;
                case GamificationEvent.GamificationEvent_Upload: return Resources.MasteringZenlavo_ToolTip_UploadFile;
                case GamificationEvent.GamificationEvent_CreateShareLink: return Resources.MasteringZenlavo_ToolTip_ShareTresor;
                case GamificationEvent.GamificationEvent_CreateEncryptedLink: return Resources.MasteringZenlavo_ToolTip_ShareFile;
                case GamificationEvent.GamificationEvent_VisitMyAccount: return Resources.MasteringZenlavo_ToolTip_VisitMyAccount;
                case GamificationEvent.GamificationEvent_VisitSiteAdminCenter:
                case GamificationEvent.GamificationEvent_AssignVaultMembers: return Resources.MasteringZenlavo_ToolTip_VisitAdminCenter;
                default: return "";
            }
        }
    }
}
