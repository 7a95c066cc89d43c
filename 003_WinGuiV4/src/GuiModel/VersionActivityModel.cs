using System;
using System.Linq;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The versions of a file of a tresor: the file activities of the tresor's activity wall that name the file.
    /// </summary>
    public class VersionActivityModel : DestroyableTaskGuard
    {
        private readonly UserSpecificObjects currentUser;
        private readonly TresorModel tresor;
        private IActivityWallTransactions activityWall;
        private IConstSetWithEvent<AActivityGroup> groups;
        private IConnection insertConnection;

        public VersionActivityModel(UserSpecificObjects currentUser, string fileRelPath, TresorModel tresor, string currentUserEmail)
            : base(true)
        {
            this.currentUser = currentUser;
            this.tresor = tresor;
            RelPath = fileRelPath;
            VersionActivityVM = new VersionActivityViewModel(System.IO.Path.GetFileName(fileRelPath));
            VersionActivityVM.LoadSomeHistoryCommand = new DelegateCommand(arg => loadHistory());
        }

        public string RelPath { get; private set; }
        public VersionActivityViewModel VersionActivityVM { get; private set; }

        public async Task Initialize()
        {
            try
            {
                activityWall = tresor.CreateActivityWall();
                groups = await activityWall.ReadLockActionAsync(rl => rl.GetActivityGroups());
                insertConnection = groups.OnElementInserted(group => runOnGui(() => addVersions(group)));
                foreach (var group in groups.Items.ToArray())
                    addVersions(group);
            }
            catch (IGarrimexError error)
            {
                currentUser.Global.Log(true, "Core failed when CreateActivityWall for versions, reason: " + error.ErrorString, WinguiErrorCodes.ActivityWallError, LogSeverity.Error);
                currentUser.Global.LogACoreError(error);
            }
            catch (Exception ex)
            {
                currentUser.Global.Log(true, "Failed when CreateActivityWall for versions.", ex, WinguiErrorCodes.ActivityWallError, LogSeverity.Error);
            }
        }

        private void loadHistory()
        {
            if (activityWall == null)
                return;
            VersionActivityVM.LoadingItem.Loading = true;
            DoTaskAsync(() =>
            {
                uint days = (uint)Math.Max(1, currentUser.Global.CloudInfo.MaximumHistoryInterval.TotalDays);
                ActivityHistoryState state;
                IGarrimexError err = null;
                Guard(() => { err = activityWall.RefreshHistory(GlobalCanRunProvider, 0, days, true, out state); });
                if (err != null && err.IsError)
                    currentUser.Global.Log(true, "Failed to get the history of the file's versions: " + err.ErrorString, WinguiErrorCodes.ActivityWallError, LogSeverity.Error, err);
            }, () => runOnGui(() => VersionActivityVM.LoadingItem.Loading = false));
        }

        private void addVersions(AActivityGroup group)
        {
            if (group.Category != ActivityCategory.File || group.FileActivities == null)
                return;
            foreach (var activity in group.FileActivities.Where(x => CommonUtils.RelPathEquals(x.FilePath, RelPath)))
            {
                if (VersionActivityVM.Versions.Any(x => x.Version == activity.Version && x.Timestamp == activity.Timestamp))
                    continue;
                var version = new ActivityOccurenceViewModel(activity);
                int index = 0;
                while (index < VersionActivityVM.Versions.Count && VersionActivityVM.Versions[index].Timestamp > version.Timestamp)
                    index++;
                VersionActivityVM.Versions.Insert(index, version);
            }
        }

        private void runOnGui(Action action)
        {
            VersionActivityVM.Dispatcher?.BeginInvoke(action);
        }

        public override void Dispose()
        {
            insertConnection.SafeDispose();
            activityWall.SafeDispose();
            insertConnection = null;
            activityWall = null;
            groups = null;
        }
    }
}
