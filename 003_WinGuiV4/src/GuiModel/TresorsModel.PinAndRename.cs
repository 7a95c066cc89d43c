/*
 * Pins, unpins and renames a tresor from the GUI. Pin and unpin record a metric, then set the
 * pinned flag inside DoTaskAsync on the tresor found by the view model's Id. After that they
 * resort the list and scroll back to the tresor. Rename reads the user's permission and whether
 * the tresor is shared, and shows a modal dialog. It then renames the tresor for everyone or sets
 * only an alias, and reports the result by toast or error dialog.
 */
using SmartFormat;
using System.Threading.Tasks;
using System.Windows.Threading;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel {
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost {

        #region Tresors

        /// <summary>
        /// The resort waits until DoTaskAsync has finished, so the sort order reflects the new pin
        /// state.
        /// </summary>
        protected async void OnPinTresor(TresorViewModel tvm) {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_Pin, false);
            await DoTaskAsync(() => {
                var ret = CurrentUser.TresorHolder.TresorDict[tvm.Id].SetIsPinnedTresor(true);
                if (ret.IsError) {
                    CurrentUser.Global.Log(true, "Failed to pin tresor!", WinguiErrorCodes.PinTresorError, LogSeverity.Error, ret);
                } else {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_TresorPinned, tvm.Name), MessageBoxIconTypes.Success);
                }
            });
            TresorsVM.ReSort();
            // Scrolling runs only after the resort and this delay, so it aims at the tresor's new
            // place in the sorted list.
            await Task.Delay(500);
            TresorsVM.ScrollToTresor(tvm);
        }

        /// <summary>
        /// Same flow as OnPinTresor with the flag cleared; failures are logged under the same
        /// PinTresorError code.
        /// </summary>
        protected async void OnUnpinTresor(TresorViewModel tvm) {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_Unpin, false);
            await DoTaskAsync(() => {
                var ret = CurrentUser.TresorHolder.TresorDict[tvm.Id].SetIsPinnedTresor(false);
                if (ret.IsError) {
                    CurrentUser.Global.Log(true, "Failed to unpin tresor!", WinguiErrorCodes.PinTresorError, LogSeverity.Error, ret);
                } else {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_TresorUnpinned, tvm.Name), MessageBoxIconTypes.Success);
                }
            });
            TresorsVM.ReSort();
            await Task.Delay(500);
            TresorsVM.ScrollToTresor(tvm);
        }

        protected async Task OnRenameTresor(TresorViewModel tresorViewModel) {
            TresorPermissionType perm;
            bool isShared;
            // If either lookup throws, the permission cached on the view model is used and the
            // tresor counts as not shared. That pushes the later choice toward an alias unless the
            // cached permission is Admin or Manager.
            try {
                perm = await CurrentUser.TresorHolder.TresorDict[tresorViewModel.Id].GetMyPermission();
                // Shared means more than one ready user; a count of 1 is the current user alone.
                isShared = await CurrentUser.TresorHolder.TresorDict[tresorViewModel.Id].GetReadyUserListCount() > 1;
            } catch {
                perm = tresorViewModel.Permission;
                isShared = false;
            }

            var renameTresorViewModel = new RenameTresorViewModel(
                tresorName: tresorViewModel.Name,
                tresorPermission: perm,
                isShared: isShared
            );

            var dialog = new RenameTresorDialog { DataContext = renameTresorViewModel, HostWindow = App.Current.MainWindow as IDialogHostWindow };
            // Any dialog result for which IsTrue() does not hold leaves the tresor unchanged.
            if ((await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(dialog)).IsTrue()) {
                string newName = renameTresorViewModel.NewTresorName;
                bool forceRenameForAll = renameTresorViewModel.RenameForAll;

                // An empty name stops here, before any work is queued.
                if (string.IsNullOrEmpty(newName)) {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_Rename_EmptyName, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                    return;
                }

                IGarrimexError renameRet = null;

                await DoTaskAsync(() => {
                    // The console rename is best-effort; its exceptions are swallowed so they
                    // cannot block the real rename or alias.
                    if (DevConsole.Instance != null) {
                        try {
                            DevConsole.Instance.TryRenameTresor(tresorViewModel.Name, newName, tresorViewModel.Id);
                        } catch { }
                    }
                    // Real rename when the tresor is shared and "rename for all" was chosen, or
                    // when it is not shared and the user is Admin or Manager; otherwise only an
                    // alias is set. Example: a shared tresor with RenameForAll false gets an
                    // alias, even for an Admin.
                    if ((forceRenameForAll & isShared) || (!isShared && (perm == TresorPermissionType.Admin || perm == TresorPermissionType.Manager))) {
                        renameRet = CurrentUser.TresorHolder.TresorDict[tresorViewModel.Id].RenameTresor(newName);
                    } else {
                        renameRet = CurrentUser.TresorHolder.TresorDict[tresorViewModel.Id].AliasTresor(newName);
                    }
                });

                // If renameRet is still null, neither of the first two branches matches and the
                // failure branch runs.
                if (renameRet != null && renameRet.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.NoPermissions) {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_Rename_PermissionProblem);
                } else if (renameRet?.IsError == false) {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_TresorRename, tresorViewModel.Name), MessageBoxIconTypes.Success);
                    await HostModel.RefreshOsSpecificStuff(false, false);
                    TresorsVM.ReSort();
                    // ApplicationIdle priority queues the scroll behind pending GUI work, so it
                    // runs after the resort.
                    RunOnGui(() => TresorsVM.ScrollToTresor(tresorViewModel), DispatcherPriority.ApplicationIdle);
                } else {
                    CurrentUser.Global.Log(true, "Failed to rename tresor, reason is: " + renameRet?.ErrorString, WinguiErrorCodes.TresorError, LogSeverity.Error, renameRet);
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_Rename_UnknownError);
                }
            }
        }

        #endregion Tresors
    }
}
