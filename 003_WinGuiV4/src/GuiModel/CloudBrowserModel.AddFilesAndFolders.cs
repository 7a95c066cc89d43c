/*
 * Uploads dropped local files and folders into a cloud directory and creates new folders there,
 * choosing between writing into the locally mounted, synced copy and calling the cloud uploader
 * directly. AddFilesAndFoldersWithFeedBackAsync first copies into the mounted folder when the
 * target is mounted, synced and not ignored by selective sync. Items that fail to copy, or every
 * item when that route does not apply, go to a local function. It compares dropped names with the
 * directory's children, asks the user how to resolve conflicts, then uploads while the same dialog
 * shows progress. AddNewFolderAsync makes the same local-or-cloud split, and both methods add
 * placeholders to the browsing list before the work finishes.
 */
using System;
using System.Collections.Generic;
using DotNetApiInterface;
using System.IO;
using SmartFormat;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Windows;
using WinGuiV4.Windows;
using Clipboard = System.Windows.Clipboard;
using WinGuiV4.Properties;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Linq;
using WinGuiV4.ZenlavoModel;
namespace WinGuiV4.GuiModel
{
    partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// Expects dropped to be non-null full local paths; a null targetToUpload means the folder
        /// currently being browsed.
        /// </summary>
        public async Task AddFilesAndFoldersWithFeedBackAsync(CloudModelItemData targetToUpload, string[] dropped)
        {
            // The metric is logged before the reader check, so reader attempts are counted too.
            if (CloudBrowserVM.IsRmsTresor)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowserUpload);
            }

            // Reader users get an error toast and nothing is copied or uploaded.
            if (CloudBrowserVM.IsReader)
            {
                ToastManager.Instance.ShowToastNotification(Resources.CloudBrowser_ReaderUpload, MessageBoxIconTypes.Error);
                return;
            }

            if (targetToUpload == null)
            {
                targetToUpload = actualBrowsingItem.Item;
            }

            // An empty drop returns after the target is resolved but before any probing or dialog.
            if (dropped.Length == 0)
            {
                return;
            }

            // The target's relative path is used as the upload destination, the local copy
            // subfolder and the filter for progress events.
            var actRel = targetToUpload.NameAndRelPath;

            // Probes a sample file path inside the target to learn whether selective sync ignores
            // this folder; the nullable result drives the local-copy decision near the end.
            var chk = checkSelectiveSyncIgnore(Path.Combine(actRel, "teszt.txt"), true);

            // Reduces full paths to bare names for the placeholders, e.g. "C:\in\a.txt" becomes
            // "a.txt".
            Func<string[], string[]> convertFullToName = f => { return f.Select(t => Path.GetFileName(t)).ToArray(); };
            


            // Does its work only when the target is a directory; for a file target the function
            // completes without uploading anything.
            Func<Task> ask = async () =>
            {
                var d = targetToUpload as CloudModelDirectoryData;
                if (d != null)
                {
                    IDirectoryTransactions dir = d.Directory;
                    // The directory object is fetched once and cached on the item, so later drops
                    // reuse it.
                    if (dir == null)
                    {
                        IDirectoryTransactions x;
                        UploaderDownloader.CloudOperations.GetFreshDirectory(targetToUpload.NameAndRelPath, out x);
                        d.Directory = x;
                        dir = x;
                    }

                    IGarrimexError err = null;
                    bool wasChanged;

                    // Refreshes so the child names reflect the server; an exception is swallowed
                    // and an error is only logged, so the comparison may then run on a stale list.
                    try
                    {
                        err = UploaderDownloader.CloudOperations.RefreshDirectoryIfNeeded(dir, out wasChanged);
                    }
                    catch
                    {
                    }

                    if (err != null && err.IsError)
                    {
                        CurrentUser.Global.Log(true, "Failed to refresh dir before upload.", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, err);
                    }

                    // Count of dropped items whose name matches an existing child of the same
                    // kind; these are the real conflicts shown to the user.
                    int matching = 0;

                    // Dropped files whose name matches an existing folder.
                    int fileMatchesDirs = 0;

                    // Dropped folders whose name matches an existing file.
                    int dirMatchesFile = 0;

                    // Each entry pairs a child name (Item1) with its PathType (Item2).
                    var names = await dir.ReadLockActionAsync(rl => rl.GetChildrenNames());

                    // Items with no same-kind name match; this is what gets uploaded when the user
                    // picks Skip.
                    List<string> correctDroppedList = new List<string>();

                    // Items that clash with a same-kind child; only these are listed in the
                    // conflict dialog.
                    List<string> overwriteOnly = new List<string>();

                    // Every dropped item exactly once, either added inside the match lambda or in
                    // the else branch; used for every mode except Skip.
                    List<string> correctDroppedListWithOverwrite = new List<string>();


                    bool hasFile = false;
                    bool hasDir = false;
                    foreach (var item in dropped)
                    {
                        // A path that is neither file nor directory still counts as a conflict if
                        // its name matches any child.
                        bool isFile = File.Exists(item);
                        bool isDirectory = Directory.Exists(item);

                        hasFile |= isFile;
                        hasDir |= isDirectory;


                        // Names are compared case-insensitively, so "Report.PDF" clashes with
                        // "report.pdf". A kind mismatch returns false and scanning continues, so
                        // such an item ends in the else branch and stays in both upload lists.
                        if (
                      names.Any(x =>
                                {

                                    if (string.Equals(x.Item1, Path.GetFileName(item), StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (isFile)
                                        {

                                            if (x.Item2 == PathType.Directory)
                                            {

                                                fileMatchesDirs++;
                                                return false;
                                            }
                                        }

                                        if (isDirectory)
                                        {
                                            if (x.Item2 == PathType.File)
                                            {

                                                dirMatchesFile++;
                                                return false;
                                            }
                                        }

                                        correctDroppedListWithOverwrite.Add(item);
                                        return true;
                                    }

                                    return false;
                                }))
                        {
                            overwriteOnly.Add(item);
                            matching++;
                        }
                        else
                        {
                            correctDroppedListWithOverwrite.Add(item);
                            correctDroppedList.Add(item);
                        }
                    }

                    var result = true;

                    var conflictResolveResult = ConflictResult.None;

                    // Everything from here on touches WPF windows, so it runs inside the GUI
                    // block.
                    RunOnGuiBlock(async () =>
                    {
                        ExtensionMethods.ShowWindow(App.Current.MainWindow);

                        App.Current.MainWindow.Activate();

                        // Both mismatch messages are concatenated, e.g. one file over a folder and
                        // two folders over files yields two sentences.
                        string specialText = "";
                        if (fileMatchesDirs > 0)
                        {
                            specialText = Smart.Format(Resources.CloudBrowser_UploadConflict_FileMatchesDir, fileMatchesDirs);
                        }
                        if (dirMatchesFile > 0)
                        {
                            specialText += Smart.Format(Resources.CloudBrowser_UploadConflict_DirMatchesFile, dirMatchesFile);
                        }

                        // IsOnlyFiles is true only if at least one file and no folder was dropped;
                        // mixed drops set neither.
                        ConflictingFilesViewModel cfVm = new ConflictingFilesViewModel(0)
                        {
                            SpecialText = specialText,
                            IsOnlyFiles = hasFile && !hasDir,
                            IsOnlyFolders = hasDir && !hasFile,
                        };

                        // One dialog instance serves twice: first as the conflict question, later
                        // as the upload progress window.
                        var confFilesDialog =  new ConflictingFilesWindow()
                        {
                            DataContext = cfVm,
                            HostWindow = (App.Current.MainWindow as IDialogHostWindow)
                        };

                        // Lists each same-kind conflict with its name and whether it is a folder.
                        if (matching > 0)
                        {
                            cfVm.IsUploadMode = false;

                            foreach (  var s in overwriteOnly)
                            {
                                cfVm.ConflictingFiles.Add(new ConflictingFileViewModel(
                                                             Path.GetFileName(s),
                                                              Directory.Exists(s))
                                {
                                    FullPath = s
                                });
                            }

                            // Exit or a false answer abandons the whole upload; otherwise the
                            // choice made in the dialog decides the collision mode.
                            var dialogResult = await (App.Current.MainWindow as IDialogHostWindow)?.ShowModalDialogQuestionAsync(confFilesDialog);

                            if (dialogResult == ModalDialogResult.Exit)
                            {
                                return;
                            }
                            else
                            {
                                result = dialogResult.IsTrue();
                                conflictResolveResult = cfVm.ChosenConflictResult;
                                if (!result)
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (matching == 0)
                            {
                                // With only kind mismatches the user sees a warning; the mode is
                                // still ResolveConflicts, which maps to KeepBoth below.
                                if (fileMatchesDirs > 0 || dirMatchesFile > 0)
                                {
                                    await MessageBoxShows.ShowUnknownErrorDialogAsync(specialText, Resources.MessageBox_OK, MessageBoxIconTypes.Warning, false);
                                    result = false;
                                    conflictResolveResult = ConflictResult.ResolveConflicts;
                                }
                                else
                                {
                                    conflictResolveResult = ConflictResult.ResolveConflicts;
                                }
                            }
                            else
                            {
                                conflictResolveResult = ConflictResult.ResolveConflicts;
                            }
                        }

                        {
                            string[] correctDropped;

                            // Skip leaves out every conflicting item; all other modes send the
                            // full list.
                            if (conflictResolveResult == ConflictResult.Skip)
                            {
                                correctDropped = correctDroppedList.ToArray();
                            }
                            else
                            {
                                correctDropped = correctDroppedListWithOverwrite.ToArray();

                            }

                            // Nothing remains, e.g. every item conflicted and Skip was chosen.
                            if(correctDropped.Length==0)
                            {
                                return;
                            }

                            string[] fileNames = convertFullToName(correctDropped);
                            // Placeholders appear in the list before the upload starts.
                            this.addPlaceholdersToList(correctDropped, fileNames, actRel);

                            // The total size of files and folder contents is shown in the progress
                            // view.
                            ulong sizeInBytes = correctDropped.GetSizeOfFilesAndDirs();
                            cfVm.TotalSizeInBytes = sizeInBytes;

                            // The dialog is shown again without awaiting so progress can update
                            // while the upload runs.
                            cfVm.IsUploadMode = true;

                            (App.Current.MainWindow as IDialogHostWindow)?.ShowModalDialogQuestionAsync(confFilesDialog);


                            // Events for other paths are ignored; for this target a progress of
                            // 0.375 sets 37, since the cast truncates.
                            Action<string, double> act = (path, progress) =>
                            {
                                if (path.RelPathEquals(actRel))
                                {
                                    cfVm.UploadProgress = (int)(progress * 100.0);
                                }
                            };

                            var chosenMode = AdhocFileCollisionHandling.KeepBoth;
                            var mergeFolders = true;

                            // MergeFolders skips clashing files but still merges folders, whereas
                            // Skip merges nothing; None and unknown values are logged and fall
                            // back to KeepBoth with merging.
                            switch (conflictResolveResult)
                            {
                                case ConflictResult.KeepBoth:
                                    chosenMode = AdhocFileCollisionHandling.KeepBoth;
                                    mergeFolders = true;
                                    break;
                                case ConflictResult.Overwrite:
                                    chosenMode = AdhocFileCollisionHandling.Overwrite;
                                    mergeFolders = true;
                                    break;
                                case ConflictResult.Skip:
                                    chosenMode = AdhocFileCollisionHandling.Skip;
                                    mergeFolders = false;
                                    break;
                                case ConflictResult.MergeFolders:
                                    chosenMode = AdhocFileCollisionHandling.Skip;
                                    mergeFolders = true;
                                    break;
                                case ConflictResult.ResolveConflicts:
                                    chosenMode = AdhocFileCollisionHandling.KeepBoth;
                                    mergeFolders = true;
                                    break;
                                case ConflictResult.None:
                                    CurrentUser.Global.Log(true, "Unexpected collision handling mode: " + conflictResolveResult, WinguiErrorCodes.CloudBrowserError, LogSeverity.Critical, null);
                                    break;
                                default:
                                    CurrentUser.Global.Log(true, "Unexpected collision handling mode: " + conflictResolveResult, WinguiErrorCodes.CloudBrowserError, LogSeverity.Critical, null);
                                    break;
                            }
                            // The upload runs through DoTaskAsync; AdHocUploading is cleared in
                            // finally, so it resets even if the upload throws.
                            await this.DoTaskAsync(() =>
                            {
                                try
                                {
                                    CloudBrowserVM.AdHocUploading = true;

                                    UploaderDownloader.DirectoryUploadProgressChanged += act;
                                    UploaderDownloader.UploadFilesAndFolders(correctDropped, actRel,
                                                                             mergeFolders, chosenMode);
                                }
                                finally
                                {
                                    CloudBrowserVM.AdHocUploading = false;
                                }
                            }, GetUi);

                            // Detaches the progress handler after the task, then closes the dialog
                            // and refreshes thumbnails.
                            UploaderDownloader.DirectoryUploadProgressChanged -= act;
                            confFilesDialog.Close(false, true);

                            updateThumbnails(true);
                        }
                    }
                    );
                }
            };



            // The local route needs a known probe result, a mounted folder and a target that
            // selective sync does not ignore.
            if ((chk != null) && IsMounted && (!chk.Value))
            {
                if (IsSyncOnForThisTresor && (!chk.Value))
                {
                    string[] failedToCopy = null;

                    // Placeholders for every dropped item are added before copying starts.
                    this.addPlaceholdersToList(dropped, convertFullToName(dropped), actRel);

                    await
                    DoTaskAsync(() =>
                        {
                            // Copies into the matching subfolder of the mounted path and reports
                            // paths that could not be copied.
                            UploaderDownloader.CopyFilesAndFolders(dropped,
                                                                   Path.Combine(MountedPath, actRel), out failedToCopy);
                        });

                    if ((failedToCopy != null) && (failedToCopy.Length != 0))
                    {
                        // Only the failed items go through the conflict check and direct upload;
                        // e.g. 5 dropped with 2 failing sends just those 2.
                        dropped = failedToCopy;
                        await ask();
                    }
                    else
                    {
                        // Every item was copied, so the view is refreshed instead of uploading.
                        updateWhileOpen();
                    }
                }
                else
                {
                    // Mounted but sync is off for this folder, so the direct upload is used.
                    await ask();
                }

                return;
            }



            // Direct upload when the probe gave no answer, the folder is not mounted, or selective
            // sync ignores the target.
            await ask();
        }

        /// <summary>
        /// Asks for a folder name, then creates the folder either in the mounted synced copy or
        /// through the cloud uploader.
        /// </summary>
        public async Task AddNewFolderAsync()
        {
            // Being an async lambda stored as an Action, calling it returns at its first await, so
            // this method can complete before the folder exists.
            Action action = async () =>
            {
                var newName = await getNewFolderName();

                // An invalid name from the prompt stops the flow without creating anything.
                if (checkFolderName(newName))
                {
                    addPlaceholderToList(Path.Combine(actualBrowsingItem.Item.NameAndRelPath, newName), FileType.Directory);
                    UploaderDownloader.CreateDirectory(newName, actualBrowsingItem.Item.NameAndRelPath);
                }
            };

            // Probes a fixed sample name in the current folder; a null result compares unequal to
            // false and takes the cloud route.
            var chk = checkSelectiveSyncIgnore(Path.Combine(actualBrowsingItem.Item.NameAndRelPath, "kAwEr758CDewd1fwF5w14f5rkopbA12qw74F"), false);

            if (IsMounted && (chk == false) && IsSyncOnForThisTresor)
            {
                var newName = await getNewFolderName();

                if (checkFolderName(newName))
                {
                    var fullPath = Path.Combine(MountedPath, actualBrowsingItem.Item.NameAndRelPath, newName);
                    // The full local path must pass the length check before it is created on disk.
                    if (this.checkPathLength(fullPath))
                    {
                        // The local creation is not awaited; the view refresh is scheduled 11
                        // seconds out so the new folder can appear.
                        this.DoTaskAsync(() =>
                        {
                            UploaderDownloader.CreateDirectoryLocally(fullPath);
                        }, null);
                        updateWhileOpen(TimeSpan.FromSeconds(11));
                    }
                }
            }
            else
            {
                // Cloud route: the placeholder is added first, then the directory is created under
                // the current folder's relative path.
                action();
            }

        }
    }
}
