/*
 * Opens a file from a tresor for the current user, either from the local synced mount or by a
 * non-synced route. OpenFile picks the route. A local open launches the file or selects it in
 * Explorer; if the file is missing, the user is asked whether to download it instead. A non-synced
 * open first tries a WebDAV network path, then falls back to a save dialog and a background
 * download. Failures reach the user through message boxes and the global log. Dialogs raised from
 * the background download are sent to the GUI dispatcher.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using WinGuiV4.GuiModel;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.ThirdParty;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities
{
    public class FileOpener : IDisposable
    {
        private SynchronizeModel syncModel;
        private IUpDownStore upDownStore;

        public UserSpecificObjects CurrentUser { get; set; }

        internal FileOpener(UserSpecificObjects currentUser, SynchronizeModel syncMod, IUpDownStore udstore)
        {
            this.CurrentUser = currentUser;
            this.syncModel = syncMod;
            this.upDownStore = udstore;
        }

        public async Task OpenFile(string relPath, IRuntimeId tresorId)
        {
            TresorModel tresor = CurrentUser.TresorHolder.TresorDict[tresorId];
            // controller is null when the sync model has no entry for this tresor, which sends the
            // file down the non-synced route.
            var controller = syncModel.TresorControllers.ContainsKey(tresorId) ? syncModel.TresorControllers[tresorId] : null;
            // checkSelectiveSyncIgnore is passed false for isMounted here, so it returns null and
            // the comparison with true is false; only a missing controller or local path selects
            // the non-synced route.
            bool syncFilterHide =
                controller?.LocalPath == null ||
                (await checkSelectiveSyncIgnore(relPath, tresor, false)) == true;

            if (syncFilterHide)
            {
                openNonSyncedFile(relPath, tresor);
            }
            else
            {
                // The file is synced locally, so it is opened from the mount path; if it is not on
                // disk, the user is offered a download.
                await OpenLocalFile(relPath, tresor);
            }
        }
        
        public async Task OpenLocalFile(string relPath, TresorModel tresor)
        {
            if (relPath == null)
            {
                CurrentUser.Global.Log(to_notif_area_too: true, err_description: "RelPath is null, impossible to open!",
                    errorCode: WinguiErrorCodes.CloudBrowserError, severity: LogSeverity.ERROR);
                return;
            }

            var mountPath = await tresor.GetMountPath();

            string path = Path.Combine(mountPath, relPath);
            // GetDirectoryName returns null when relPath is a root path, which has no parent
            // folder to open from.
            if (Path.GetDirectoryName(relPath) == null)
            {
                CurrentUser.Global.Log(to_notif_area_too: true, err_description: "parentt is null, impossible! to open!",
                    errorCode: WinguiErrorCodes.CloudBrowserError, severity: LogSeverity.ERROR);
                return;
            }

            if (!File.Exists(path))
            {
                // Whether the user answers yes or no, the method returns here; answering yes
                // starts the save-dialog download instead of opening the file.
                bool openNonSynced = await MessageBoxShows.ShowSomeQuestionDialogAsync(WinGuiV4.Properties.Resources.CloudBrowser_FileNotFoundInCloud_DownloadInstead, WinGuiV4.Properties.Resources.MessageBox_Yes, WinGuiV4.Properties.Resources.MessageBox_No, MessageBoxIconTypes.Warning);
                if (openNonSynced)
                {
                    DownloadFile(relPath, tresor);
                }
                return;
            }

            OpenWithAssociatedProgram(path);
        }

        /// <summary>
        /// Looks up the tresor by id, then delegates to the TresorModel overload.
        /// </summary>
        public async Task OpenLocalFileLocation(string relPath, IRuntimeId tresorId)
        {
            TresorModel tresor = CurrentUser.TresorHolder.TresorDict[tresorId];
            await OpenLocalFileLocation(relPath, tresor);
        }

        public async Task OpenLocalFileLocation(string relPath, TresorModel tresor)
        {
            if (relPath == null)
            {
                CurrentUser.Global.Log(to_notif_area_too: true, err_description: "RelPath is null, impossible to open!",
                    errorCode: WinguiErrorCodes.CloudBrowserError, severity: LogSeverity.ERROR);
                return;
            }

            var mountPath = await tresor.GetMountPath();

            string path = Path.Combine(mountPath, relPath);
            if (!File.Exists(path))
            {
                bool openNonSynced = await MessageBoxShows.ShowSomeQuestionDialogAsync(WinGuiV4.Properties.Resources.CloudBrowser_FileNotFoundInCloud_DownloadInstead, WinGuiV4.Properties.Resources.MessageBox_Yes, WinGuiV4.Properties.Resources.MessageBox_No, MessageBoxIconTypes.Warning);
                if (openNonSynced)
                {
                    DownloadFile(relPath, tresor);
                }
                return;
            }

            // Selects the file in Explorer instead of launching it.
            CommonUtils.OpenExplorerAndSelectFile(path);
        }

        /// <summary>
        /// Routes Win32 failures by native code: 1155 shows the no-default-program dialog, and
        /// -2147221003 retries through the command shell. Any other code except 1223 is shown as an
        /// unknown error and logged. Exceptions other than Win32Exception reach the caller.
        /// </summary>
        public static void OpenWithAssociatedProgram(string path)
        {
            // launch file with associated program
            try
            {
                CommonUtils.ProcessStart(path);
            }
            catch (Win32Exception ex)
            {
                if (ex.NativeErrorCode == 1155)
                {
                    MessageBoxShows.ShowUnknownErrorDialog(WinGuiV4.Properties.Resources.CloudBrowser_FileOpen_NoDefaultProgram, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                }
                else if (ex.NativeErrorCode == -2147221003) // application not found
                {
                    try
                    {
                        // Second attempt through the command shell; if it also fails, the user
                        // sees the no-program-anywhere message and the error is logged.
                        CommonUtils.ProcessStartCmd(path);
                    }
                    catch (Win32Exception exNew)
                    {
                        MessageBoxShows.ShowUnknownErrorDialog(WinGuiV4.Properties.Resources.CloudBrowser_FileOpen_NoDefaultProgramEverywhere, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        App.Current.Global.Log(to_notif_area_too: true, err_description: CommonUtils.Win32ExceptionToString(exNew), errorCode: WinguiErrorCodes.CloudBrowserError, severity: LogSeverity.ERROR);
                    }
                }
                else
                {
                    // unexpected exception
                    if (ex.NativeErrorCode != 1223) // cancelled by user
                    {
                        MessageBoxShows.ShowUnknownErrorDialog(WinGuiV4.Properties.Resources.CloudBrowser_FileOpen_UnknownError, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        App.Current.Global.Log(to_notif_area_too: true, err_description: CommonUtils.Win32ExceptionToString(ex), errorCode: WinguiErrorCodes.CloudBrowserError, severity: LogSeverity.ERROR);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the WebDAV launch succeeded; .exe files, an unavailable WebDAV
        /// service and any exception all return false. Errors are logged rather than thrown.
        /// </summary>
        public static bool OpenNonSyncedFile(string relPath, TresorModel tresor)
        {
            // test if WebDav can be used to open file, if yes, return
            try
            {
                if (WebDavUiHandler.DfoAvailable &&
                    !relPath.ToLower().EndsWith(".exe"))
                {
                    // result not needed, because failure means opening regular, unsynced way
                    try
                    {
                        // '#' becomes %23 and '/' becomes '\'; e.g. relPath a/b#1.txt in tresor
                        // Docs gives ServerNetworkPath + Docs\a\b%231.txt.
                        CommonUtils.ProcessStart(WebDavUiHandler.ServerNetworkPath + tresor.DisplayName + "\\" + relPath.Replace("#", "%23").Replace("/", "\\"));
                        return true;
                    }
                    catch (Exception e)
                    {
                        App.Current.Global.Log(true, "Failed to open file with WebDAV!", e, WinguiErrorCodes.WebDavError, DotNetApiInterface.Enums.LogSeverity.ERROR);
                    }
                }
            }
            catch (Exception e)
            {
                // Also catches exceptions from DfoAvailable or from relPath itself, such as a null
                // relPath.
                App.Current.Global.Log(true, "Failed to detect that what should be used to open file from CB!", e, WinguiErrorCodes.WebDavError, DotNetApiInterface.Enums.LogSeverity.ERROR);
            }

            return false;
        }

        /// <summary>
        /// Falls back to the save-dialog download whenever the WebDAV open did not succeed.
        /// </summary>
        private void openNonSyncedFile(string relPath, TresorModel tresor)
        {
            if (!OpenNonSyncedFile(relPath, tresor))
            {
                DownloadFile(relPath, tresor);
            }
        }

        /// <summary>
        /// Asks the user for a target file, then downloads in the background and selects the result
        /// in Explorer. A cancelled dialog or an empty file name ends the method with no download.
        /// </summary>
        internal void DownloadFile(string relPath, TresorModel tresor)
        {
            // providing default filename and extension before .SaveFileDialog()
            string selectedPath = null;
            string shortName = Path.GetFileName(relPath);
            // An empty name, e.g. when relPath ends with a separator, leaves nothing to save, so
            // the method returns silently.
            if (string.IsNullOrEmpty(shortName))
            {
                return;
            }
            string namePart;
            string dotExtPart;
            try
            {
                // Splits at the last dot: report.v2.pdf gives namePart report.v2 and dotExtPart
                // .pdf.
                namePart = CommonUtils.HasExtension(relPath) ? shortName.Substring(0, shortName.LastIndexOf('.')) : shortName;
                dotExtPart = CommonUtils.HasExtension(relPath) ? shortName.Substring(shortName.LastIndexOf('.')) : "";
            }
            catch (Exception ex)
            {
                // Reached when the split throws, e.g. when HasExtension(relPath) is true but
                // shortName has no dot and Substring gets -1.
                namePart = Path.GetFileNameWithoutExtension(shortName);
                dotExtPart = "." + CommonUtils.GetTrueExtension(shortName);
                CurrentUser.Global.Log(true, "Failed to provide filename and extension for a file called " + shortName, ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
            }

            string saveToTargetFullOneFile = "";
            try
            {
                // where downloaded files will be saved
                SaveFileDialog saveDialog = new SaveFileDialog()
                {
                    Title = WinGuiV4.Properties.Resources.CloudBrowser_FileSave_SaveDialogHeader,
                    FileName = namePart,
                    DefaultExt = dotExtPart,
                    OverwritePrompt = true,
                    Filter = "All Files (*.*)|*.*"
                };

                try
                {
                    var last = GetLastPathFromRegistry.GetLastPath("*");
                    // The Downloads folder is used only when the registry has no usable last path;
                    // otherwise InitialDirectory stays unset and the dialog picks its own start
                    // folder.
                    if (last==null || last.ToLower().Contains("system32") || last.ToLower().Contains("v0.8"))
                    { // no last used download path exists in registry, use default Downloads folder
                        saveDialog.InitialDirectory = CommonUtils.DownloadsPath;
                    }
                }
                catch (Exception gle)
                {
                    CurrentUser.Global.Log(true, "Failed to get last path!!!!", gle, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
                }
                
                // ShowDialog returns bool?, so both false and null count as a cancel.
                if (saveDialog.ShowDialog() == true)
                {
                    selectedPath = saveDialog.FileName;
                    // Keeps the full chosen file path for the download before selectedPath is cut
                    // down to its folder.
                    saveToTargetFullOneFile = selectedPath;
                    selectedPath = Path.GetDirectoryName(selectedPath);
                }
                else
                {
                    return;
                }
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to choose target file to download from cloud browser!!!!", e, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
                return;
            }

            // save file asynchronously
            AsyncExtension.CallALongRunningProcess(
                async () =>
                {
                    // openingPath stays empty unless the download succeeds, so the Explorer step
                    // below runs only after a successful download.
                    string openingPath = "";
                    var savingName = saveToTargetFullOneFile;
                    // The uploader/downloader is created or reused per tresor id and unique id,
                    // and the download runs inside the long-running call.
                    IGarrimexError dlRes = upDownStore.CreateOrGetUploaderDownloader(tresor.Id, await tresor.GetUniqueId(), CurrentUser).DownloadFile(relPath, savingName, statusNotify: true);
                    if (!dlRes.IsError)
                    {
                        openingPath = savingName;
                    }
                    else if (ExtensionMethods.ToGarrimexErrorCode(dlRes.ErrorString) == DotNetApiInterface.Enums.GarrimexErrorCode.TRESORAPI_ERROR_DOWNLOAD_NOTFOUND)
                    {
                        // This lambda runs off the GUI thread, so the dialog is queued on the
                        // dispatcher.
                        RunOnGui(() =>
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(WinGuiV4.Properties.Resources.CloudBrowser_FileSave_CannotFindInCloud, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                        }
                        );
                    }
                    else
                    {
                        CurrentUser.Global.Log(true, "Failed to download file, reason: " + dlRes, WinguiErrorCodes.DownloadFileError, LogSeverity.ERROR);
                    }
                    if (File.Exists(openingPath) && !string.IsNullOrEmpty(openingPath))
                    {
                        CommonUtils.OpenExplorerAndSelectFile(openingPath);
                    }

                }
                );
        }

        /// <summary>
        /// Returns null when not mounted or on any error, true when the mount folder is missing,
        /// and otherwise the sync filter's verdict for relPath.
        /// </summary>
        private async Task<bool?> checkSelectiveSyncIgnore(string relPath, TresorModel tresor, bool isMounted)
        {
            if (!isMounted)
            {
                return null;
            }

            try
            {
                // safeguard if mounted already but user resets (in which case EKs and not mounted anymore)
                try
                {
                    // A failure while checking the folder is swallowed, and the code goes on to
                    // ask the controller.
                    if (!Directory.Exists(await tresor.GetMountPath()))
                    {
                        return true;
                    }
                }
                catch { }

                // The controller is disposed when the block exits, including when
                // IsIgnoredBySyncFilter throws.
                using (IControllerTransactions tResourceController = tresor.GetControllerSlow())
                {
                    bool isIgnored = false;
                    tResourceController.IsIgnoredBySyncFilter(relPath, true, out isIgnored);
                    return isIgnored;
                }
            }
            catch (IGarrimexError tre)
            {
                CurrentUser.Global.Log(true, "Failed to get controller or determine if file or dir is ignored by sync filter! " + tre.ErrorString, WinguiErrorCodes.SyncError, LogSeverity.ERROR, tre);
                return null;
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to get controller or determine if file or dir is ignored by sync filter!", e, WinguiErrorCodes.SyncError, LogSeverity.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Queues guiTask on the dispatcher without waiting; throws when there is no application or
        /// dispatcher.
        /// </summary>
        private void RunOnGui(Action guiTask)
        {
            if (App.Current != null && App.Current.Dispatcher != null)
            {
                App.Current.Dispatcher.BeginInvoke(guiTask);
            }
            else
            {
                throw new InvalidOperationException("Dispatcher is not initialized for Cloud browser!");
            }
        }

        /// <summary>
        /// Unlike RunOnGui, blocks until guiTask has run, at Send priority.
        /// </summary>
        private void RunOnGuiBlock(Action guiTask)
        {
            if (App.Current != null && App.Current.Dispatcher != null)
            {
                App.Current.Dispatcher.Invoke(DispatcherPriority.Send, guiTask);
            }
            else
            {
                throw new InvalidOperationException("Dispatcher is not initialized for Cloud browser!");
            }
        }

        /// <summary>
        /// Only drops references; later calls that use CurrentUser, syncModel or upDownStore would
        /// throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.upDownStore = null;
            this.CurrentUser = null;
            this.syncModel = null;
        }
    }
}
