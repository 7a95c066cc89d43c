/*
 * Runs ad hoc transfers between the local Windows file system and one tresor's cloud directory
 * tree: uploads, downloads, local copies, directory creation and deletions, most of them delegated
 * to the CloudBrowserOperations instance built in the constructor. Upload and download requests
 * are first turned into TresorAdHocTask records saved in the user's data store, then executed by
 * the matching *Task method, which removes the record when it runs to its end, so a saved record
 * can be run again later (the resurrected flag). Progress and outcomes leave through events,
 * mostly through fireSyncChanged, which tags each AdhocSyncStatusViewModel with this tresor's id;
 * updates to view models bound to the UI are marshalled onto the application dispatcher.
 * ResetTasks is the shared stop flag: BeforeStopEverything sets it and the download paths poll it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat;
using WinGuiV4.DataStore;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Derives from DestroyableTaskGuard, whose DoTaskAsync runs DownloadFile's work and whose
    /// teardown hooks BeforeStopEverything, Dispose and Refresh are overridden at the end of the
    /// class.
    /// </summary>
    internal class UploaderDownloaderModel : DestroyableTaskGuard, IUploaderDownloaderModel
    {
        //Private fields and properties

        private IRuntimeId tresorId;
        /// <summary>
        /// The model looked up by tresorId; it is handed to CloudOperations and later asked for its
        /// mount path in the DownloadFile fallback.
        /// </summary>
        private TresorModel tresor;
        public UserSpecificObjects CurrentUser { get; private set; }

        /// <summary>
        /// Copied into every TresorAdHocTask this class builds, so a saved task records which
        /// tresor it belongs to.
        /// </summary>
        private string tresorUri;

        public CloudBrowserOperations CloudOperations { get; set; }

        /// <summary>
        /// Stop flag: created unset, set once in BeforeStopEverything and never reset in this
        /// class; the isCancelled overloads read it.
        /// </summary>
        public System.Threading.ManualResetEventSlim ResetTasks { get; protected set; }

        /// <summary>
        /// Progress events carry a tresor-relative path and a progress value; the Ended events
        /// carry a path and a success flag.
        /// </summary>
        public event Action<string, double> DirectoryUploadProgressChanged;
        public event Action<string, double> DirectoryDownloadProgressChanged;
        public event Action<string, double> DirectoryCreateProgressChanged;
        public event Action<string, double> FileUploadProgressChanged;
        public event Action<string, double> FileDownloadProgressChanged;
        public event Action<string, bool> FileUploadEnded;
        public event Action<string, bool> DirectoryUploadEnded;
        /// <summary>
        /// Problem events report failures; the directory variants wrap even a single failure in a
        /// path-to-error dictionary.
        /// </summary>
        public event Action<string, IGarrimexError> FileUploadProblem;
        public event Action<Dictionary<string, IGarrimexError>> DirectoryUploadProblem;
        public event Action<Dictionary<string, IGarrimexError>> DirectoryDownloadProblem;
        /// <summary>
        /// Raised only through fireSyncChanged, which ensures subscribers never receive a null view
        /// model.
        /// </summary>
        public event Action<IRuntimeId, AdhocSyncStatusViewModel> SyncStatusChanged;



        //Implementation
        public UploaderDownloaderModel(IRuntimeId tresId, string tresUri, UserSpecificObjects currentUser) : base(false)
        {
            CurrentUser = currentUser;

            tresorId = tresId;
            // The tresor must already be present in the user's TresorHolder.TresorDict under
            // tresId, since the indexer is used directly.
            tresor = currentUser.TresorHolder.TresorDict[tresId];
            CloudOperations = new CloudBrowserOperations(tresor, currentUser);
            tresorUri = tresUri;
            // Created unset, so no task counts as cancelled until BeforeStopEverything runs.
            ResetTasks = new System.Threading.ManualResetEventSlim();
        }







        /// <param name="fileAndFolderFullPathsAndNames">only absolute windows paths accepted</param>
        public void UploadFilesAndFolders(
            string[] fileAndFolderFullPathsAndNames,
            string relPathToUpload,
            bool mergeDirs,
            DotNetApiInterface.Enums.AdhocFileCollisionHandling handling)
        {
            // A null or empty selection returns before any task is saved or any status is
            // published.
            if (fileAndFolderFullPathsAndNames == null || fileAndFolderFullPathsAndNames.Length == 0)
            {
                return;
            }
            // Each path is tested on disk now; paths that exist neither as a file nor as a
            // directory are silently dropped from the task.
            IEnumerable<string> files = fileAndFolderFullPathsAndNames.Where(File.Exists);
            IEnumerable<string> dirs = fileAndFolderFullPathsAndNames.Where(Directory.Exists);

            // Upload tasks carry absolute local paths in the FullPaths lists and leave the
            // RelPaths lists empty; TargetFolder is the destination inside the tresor.
            TresorAdHocTask task = new TresorAdHocTask()
            {
                DirFullPaths = dirs.ToList(),
                FileFullPaths = files.ToList(),

                DirRelPaths = new List<string>(),
                FileRelPaths = new List<string>(),

                TargetFolder = relPathToUpload,
                TresorUri = tresorUri,
                Operation = OperationType.Upload,
            };

            // The record is saved only when the task has work, but it runs either way; with
            // nothing to do, UploadFilesAndFoldersTask finds no base directory and returns early.
            if (task.ContainsSomethingToDo())
            {
                CurrentUser.UserSpecificData.SaveTresorAdhocTask(task);
            }
            // resurrected is false here because this is a fresh request rather than a reloaded
            // saved task.
            UploadFilesAndFoldersTask(task, false, mergeDirs, handling);
        }

        /// <summary>
        /// Runs one upload task, fresh or reloaded: it finds a common local base directory, derives
        /// the destination path, calls CloudOperations.UploadFilesAndDirectories with a
        /// name-to-(path, isDir) map, reports per-item errors and end events, shows a success toast
        /// when the API returns nothing, and finally removes the saved task. The destination is
        /// derived from the first item only, so the items are expected to share one parent
        /// directory.
        /// </summary>
        public void UploadFilesAndFoldersTask(
            TresorAdHocTask task,
            bool resurrected,
            bool mergeDirs,
            DotNetApiInterface.Enums.AdhocFileCollisionHandling handling)
        {
            // The first published state is "pending", shown before any path work happens.
            AdhocSyncStatusViewModel asn = new AdhocSyncStatusViewModel(IdGenerator.GenerateId()) { UploadPending = true };
            fireSyncChanged(asn);

            //0. Check the local base directory
            string localBaseDir = null; //this will be the root of the source
            if(task.FileFullPaths.Count > 0)
            {
                // OrderByDescending by length followed by Last picks the shortest file path, and
                // its parent becomes the base. Example: C:\a\b.txt and C:\a\cc\d.txt give the
                // shortest C:\a\b.txt, so the base is C:\a.
                localBaseDir = Path.GetDirectoryName(task.FileFullPaths.OrderByDescending(s=> s.Length).Last());
            }
            if(task.DirFullPaths.Count > 0)
            {
                string local2 = Path.GetDirectoryName(task.DirFullPaths.OrderByDescending(s => s.Length).Last());
                // When both files and directories exist, the shorter of the two parents wins,
                // compared by length only. Example: file base C:\a\cc and directory parent C:\a
                // give C:\a.
                if(!string.IsNullOrEmpty(localBaseDir) && local2.Length < localBaseDir.Length)
                {
                    localBaseDir = local2;
                }
                // With no files, localBaseDir is still null here, so the directory-derived parent
                // becomes the base.
                if (string.IsNullOrEmpty(localBaseDir))
                {
                    localBaseDir = local2;
                }
            }

            // Null when the task has no paths. A null status makes fireSyncChanged publish a fresh
            // blank view model, and the return skips RemoveAdhocTask.
            if (localBaseDir == null)
            {
                fireSyncChanged(null);
                return;
            }
            asn.UploadPending = false;
            // The pending state is replaced by counts of the files and directories in this task.
            asn.UploadingFiles = task.FileFullPaths.Count;
            asn.UploadingDirectories = task.DirFullPaths.Count;
            fireSyncChanged(asn);



            //1. Elicit the needed info for the upload operation unit
            //1.1 count the files and folders to upload 
            
            int fullFnum = task.FileFullPaths.Count;
            // The original counts are kept for the toast text, because asn's counters change
            // during the upload; all lists files first, then directories.
            int fullDnum = task.DirFullPaths.Count;
            List<string> all = new List<string>(task.FileFullPaths);
            all.AddRange(task.DirFullPaths);

            //Elicit the root path of each src directory and
            //compute the extended relative paths of the local and core paths 
            string first = all.First().Substring(localBaseDir.Length); //each child's tail, contains /childname
            // first is the first item with the base prefix removed; a leading separator is dropped
            // so it is relative. Example: base C:\a and first item C:\a\b.txt give \b.txt, then
            // b.txt.
            if (first.Length > 0)
            {
                //make first relative to path
                if(first[0] == '/' || first[0] == '\\')
                {
                    first = first.Substring(1);
                }
            }
            string tgAbs = task.TargetFolder;
            // Destination path inside the tresor: the fixed target folder plus any directory part
            // of first. Example: target docs and first b.txt add an empty directory part, so only
            // FixPath's result for docs remains; an empty target leaves just the directory part.
            string extendedRel = (tgAbs.Length>0 ? CommonUtils.FixPath(tgAbs) : "") + Path.GetDirectoryName(first); //relative to the child names but inside the target dir (without dir name)

   
            //2. Do the upload operation unit
            try
            {
                //2.1 Create the name->is_dir mapping, for use in client API methods
                IDictionary<string, Tuple<string, bool>> root_isdir = new Dictionary<string, Tuple<string, bool>>();
                // Keys are bare file names, so two selected items with the same name make Add
                // throw ArgumentException, which the IGarrimexError catch below does not handle.
                foreach(string path in all)
                {
                    // The kind is re-read from disk at this point, so a directory removed since
                    // the task was saved is sent as a file.
                    var isdir = Directory.Exists(path);
                    root_isdir.Add(Path.GetFileName(path), new Tuple<string,bool>(path,isdir));
                }

                //2.2 Call the client API
                //2.2.1 Consume its return value and report the changes
                var results = CloudOperations.UploadFilesAndDirectories(
                    root_isdir,
                    extendedRel,
                    resurrected,
                    mergeDirs,
                    handling,
                    (state) =>
                    {
                        // Per-state callback: the status text shows completed versus total file
                        // counts from the API's state data.
                        asn.StateText = Smart.Format(Resources.Directory_upload_progress, state.Data.NumberOfCompletedFiles, state.Data.NumberOfAllFiles);
                        fireSyncChanged(asn);
                    },
                    (double progress) =>
                    {
                        // Progress is reported under extendedRel, the destination folder, not per
                        // item. The event fires on the callback's thread, while the bound view
                        // model is updated through Dispatcher.BeginInvoke.
                        string nameAndRelPath = extendedRel;
                        DirectoryUploadProgressChanged?.Invoke(nameAndRelPath, progress);
                        App.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            asn.AddOrUpdateUploadingFile(nameAndRelPath, progress);
                            fireSyncChanged(asn);
                        }));
                    });

                //2.2.2 Handle the errors
                foreach (var el in results)
                {
                    // Only entries flagged as errors are reported here; the remaining entries are
                    // handled in the end-of-operation loop below.
                    if (el.Value.IsError)
                    {
                        // The reported path is the destination folder plus the item's file name.
                        // Example: extendedRel docs and key C:\a\b.txt give docs\b.txt.
                        string rel = Path.Combine(extendedRel, Path.GetFileName(el.Key.Item1) ?? "");
                        // Directory failures are wrapped in a one-entry dictionary to match the
                        // DirectoryUploadProblem signature; file failures use the path and error
                        // directly.
                        if (el.Key.Item2 == PathType.DIRECTORY)
                        {
                            var dt = new Dictionary<string, IGarrimexError>();
                            dt.Add(rel, el.Value);
                            DirectoryUploadProblem?.Invoke(dt);
                        }
                        else
                        {
                            FileUploadProblem?.Invoke(rel, el.Value);
                        }
                    }
                }
                //2.2.3 Inform on the end of the operation and consider everything else ok by default
                foreach (var el in root_isdir)
                {
                    // Every submitted item gets an end event. Its path is built the same way as
                    // above and matched against result keys with RelPathEquals; when nothing
                    // matches, the lookup yields a null Value and the item keeps the default
                    // no-error result.
                    string nameAndRelPath = Path.Combine(extendedRel, Path.GetFileName(el.Value.Item1) ?? "");
                    IGarrimexError res = WinZenlavoError.CreateNoError();
                    var errory = results.FirstOrDefault(
                                    x => CommonUtils.RelPathEquals(x.Key.Item1, nameAndRelPath))
                                    .Value;
                    if (errory != null)
                    {
                        res = errory;
                    }
                    
                    // Item2 is the isdir flag captured when the map was built, and it selects
                    // which end event fires.
                    if(el.Value.Item2)
                    {
                        DirectoryUploadEnded?.Invoke(nameAndRelPath, !res.IsError);
                    }
                    else
                    {
                        FileUploadEnded?.Invoke(nameAndRelPath, !res.IsError);
                    }
                }

                //2.2.4 Toast about the fact that the items were successfully uploaded
                if (!results.Any())
                {
                    // The toast appears only when the API returned no result entries at all; the
                    // zero counts pick its wording. Example: 0 files and 3 folders use
                    // Toast_FoldersUploaded with 3, and 2 files and 1 folder use the combined
                    // text.
                    if (fullFnum == 0)
                    {
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FoldersUploaded, fullDnum), MessageBoxIconTypes.Success);
                    }
                    else if (fullDnum == 0)
                    {
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FilesUploaded, fullFnum), MessageBoxIconTypes.Success);
                    }
                    else
                    {
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FilesAndFoldersUploaded, fullFnum, fullDnum), MessageBoxIconTypes.Success);
                    }
                }

                // Per-file progress rows are cleared; the counters are zeroed again after the
                // try/catch, so the final published state has no active transfers.
                asn.UploadingFileItems = new System.Collections.ObjectModel.ObservableCollection<SyncingFile>();
                asn.UploadingFiles--;
                fireSyncChanged(asn);

            }
            catch (IGarrimexError err)
            {
                // IGarrimexError is thrown as an exception here. The whole upload is logged and
                // reported as one directory problem under extendedRel, and the blank status is
                // published only when that event has subscribers.
                CurrentUser.Global.Log(true, "Failed to upload directory. " + err.ErrorString,
                    WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, err);
                if (DirectoryUploadProblem != null)
                {
                    DirectoryUploadProblem(new Dictionary<string, IGarrimexError>() { { extendedRel, err } });
                    fireSyncChanged(null);
                }
            }


            // Reached after success and after a caught IGarrimexError, so the saved task is
            // dropped in both cases; any other exception escapes before this line.
            CurrentUser.UserSpecificData.RemoveAdhocTask(task);
            // The final state zeroes both counters and clears the text, which leaves the UI row
            // idle.
            asn.UploadingFiles = asn.UploadingDirectories = 0;
            asn.StateText = "";
            fireSyncChanged(asn);
            
        }

        /// <summary>
        /// Plain check used by DownloadFile, which has no status view model of its own to reset.
        /// </summary>
        private bool isCancelled()
        {
            return ResetTasks.IsSet;
        }
        /// <summary>
        /// Besides reporting cancellation, resets the given view model and publishes it, so the UI
        /// row is cleared before the caller returns.
        /// </summary>
        private bool isCancelled(AdhocSyncStatusViewModel asn)
        {
            if (ResetTasks.IsSet)
            {
                asn.ResetToDefault();
                fireSyncChanged(asn);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Local-to-local copy with no cloud call. Files and directories are copied into
        /// fullPathToUpload_local without overwriting. Each failure is logged and its source path
        /// is returned in failedToCopy; paths that are neither file nor directory are skipped
        /// without being recorded.
        /// </summary>
        public void CopyFilesAndFolders(string[] fileAndFolderFullPathsAndNames, string fullPathToUpload_local, out string[] failedToCopy)
        {
            List<string> failedPaths = new List<string>();
            foreach (string fileOrFolder in fileAndFolderFullPathsAndNames)
            {
                if (File.Exists(fileOrFolder))
                {
                    string filename0 = "";
                    try
                    {
                        filename0 = Path.GetFileName(fileOrFolder);
                        // Guards against a null name from Path.GetFileName before it is combined
                        // into the target path.
                        if (filename0 == null) continue;
                        // overwrite is false, so an existing target file makes File.Copy throw;
                        // the catch records the source as failed.
                        File.Copy(fileOrFolder, Path.Combine(fullPathToUpload_local, filename0), false);
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FileUploadedLocal, filename0), MessageBoxIconTypes.Success);
                    }
                    catch (Exception ex)
                    {
                        CurrentUser.Global.Log(true, "Local file copy failed!", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
                        failedPaths.Add(fileOrFolder);
                    }
                }
                else if (Directory.Exists(fileOrFolder))
                {
                    // When CommonUtils.IsHostDir reports this source and target pair, nothing is
                    // copied and the folder is recorded as failed.
                    if (CommonUtils.IsHostDir(fileOrFolder, fullPathToUpload_local, true))
                    {
                        CurrentUser.Global.Log(true, "Cannot copy subdir to one of its own parent dirs!", WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
                        failedPaths.Add(fileOrFolder);
                        continue;
                    }
                    try
                    {
                        string folderName = Path.GetFileName(fileOrFolder);
                        // Falls back to the name _1 when Path.GetFileName yields null.
                        string targetDir = Path.Combine(fullPathToUpload_local, folderName ?? "_1");
                        // The callback runs for each entry that fails inside the hierarchy, so one
                        // folder can appear several times in failedPaths; the success toast is
                        // still shown after CopyDirectory returns.
                        CommonUtils.CopyDirectory(fileOrFolder, targetDir,
                            ex =>
                            {
                                CurrentUser.Global.Log(true, "Copy file or create directory failed!", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
                                failedPaths.Add(fileOrFolder);
                            }, false);
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FolderUploadedLocal, folderName), MessageBoxIconTypes.Success);
                    }
                    catch (Exception ex)
                    {
                        CurrentUser.Global.Log(true, "Copy directory hierarchy!", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
                        failedPaths.Add(fileOrFolder);
                    }

                }
            }
            // Failed paths are returned in the order they were met.
            failedToCopy = failedPaths.ToArray();
        }
        public void CreateDirectoryLocally(string fullPath)
        {
            // Directory.CreateDirectory also succeeds when the folder already exists, so the toast
            // is shown in that case too; exceptions are not caught here.
            Directory.CreateDirectory(fullPath);
            ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FolderCreatedLocally, Path.GetFileName(fullPath)), MessageBoxIconTypes.Success);
        }

        /// <summary>
        /// Splits the selection into a file task and a directory task by looking up each item's
        /// name among the children of sourceRelPath, saves each non-empty task, then runs files
        /// first and directories second on this thread. It returns false only for an empty
        /// selection, a null root, or a failure to get or refresh the source directory; per-item
        /// download failures still return true.
        /// </summary>
        public bool DownloadFilesAndFolders(string[] fileAndFolderRelPathsAndNames, string fullPathToDownload, string sourceRelPath)
        {
            if (fileAndFolderRelPathsAndNames == null || fileAndFolderRelPathsAndNames.Length == 0)
            {
                return false;
            }
            // The parent of the first selected path becomes the task root; shortenPath later
            // strips it to build local file targets.
            string rootFolder = Path.GetDirectoryName(fileAndFolderRelPathsAndNames[0]);
            if (rootFolder == null)
            {
                return false;
            }
            IDirectoryTransactions dir;
            bool ready;
            var derr = CloudOperations.GetDirectory(sourceRelPath, out dir, out ready);
            if (derr.IsError)
            {
                CurrentUser.Global.Log(true, "Failed to get dir before download: " + derr.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, derr);
                return false;
            }
            // A refresh is made only when GetDirectory reports the listing as not ready, so the
            // children below are current.
            if (!ready)
            {
                derr = CloudOperations.RefreshDirectory(dir);
                if (derr.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to refresh dir before download: " + derr.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, derr);
                    return false;
                }
            }
            // Children are read under the directory's read lock as (name, PathType) pairs.
            Tuple<string, PathType>[] chldrn = dir.ReadLockAction(rl => rl.GetChildrenNames());

            // Matching uses only the final name segment and the type, so selected items that are
            // not children of sourceRelPath, or have another type, are dropped.
            IEnumerable<string> filesToDownload =
                fileAndFolderRelPathsAndNames.Where(x => chldrn.Any(ch => Path.GetFileName(x) == ch.Item1 && ch.Item2 == PathType.FILE));
            IEnumerable<string> dirsToDownload =
                fileAndFolderRelPathsAndNames.Where(x => chldrn.Any(ch => Path.GetFileName(x) == ch.Item1 && ch.Item2 == PathType.DIRECTORY));

            // Download tasks carry tresor-relative paths in the RelPaths lists, and TargetFolder
            // is an absolute local folder.
            TresorAdHocTask fileTask = new TresorAdHocTask
            {
                TresorUri = tresorUri,
                Operation = OperationType.Download,

                FileFullPaths = new List<string>(),
                DirFullPaths = new List<string>(),

                FileRelPaths = filesToDownload.ToList(),
                DirRelPaths = new List<string>(),

                TargetFolder = fullPathToDownload,
                Root = rootFolder,
            };

            TresorAdHocTask dirTask = new TresorAdHocTask
            {
                TresorUri = tresorUri,
                Operation = OperationType.Download,

                FileFullPaths = new List<string>(),
                DirFullPaths = new List<string>(),

                FileRelPaths = new List<string>(),
                DirRelPaths = dirsToDownload.ToList(),

                TargetFolder = fullPathToDownload,
                Root = rootFolder

            };

            // Only non-empty tasks are saved, but both are run; an empty one falls through the
            // execution method's branches and just publishes zero counts.
            if (dirTask.ContainsSomethingToDo()) CurrentUser.UserSpecificData.SaveTresorAdhocTask(dirTask);
            if (fileTask.ContainsSomethingToDo()) CurrentUser.UserSpecificData.SaveTresorAdhocTask(fileTask);
            
            // Files go first, then directories; each call blocks until its task finishes.
            DownloadFilesAndFoldersTask(fileTask);
            DownloadFilesAndFoldersTask(dirTask);
            
            return true;
        }

        /// <summary>
        /// Runs one download task. When DirRelPaths has entries, only directories are processed and
        /// FileRelPaths is ignored, which is why DownloadFilesAndFolders builds separate file and
        /// directory tasks. Files are retried up to three times each, and cancellation is checked
        /// after each file.
        /// </summary>
        public void DownloadFilesAndFoldersTask(TresorAdHocTask task)
        {
            AdhocSyncStatusViewModel asn = new AdhocSyncStatusViewModel(IdGenerator.GenerateId()) { DownloadPending = true };
            fireSyncChanged(asn);

            asn.DownloadPending = false;
            asn.DownloadingFiles = task.FileRelPaths.Count;
            asn.DownloadingDirectories = task.DirRelPaths.Count;
            fireSyncChanged(asn);

            string root = task.Root;

            if (task.DirRelPaths.Any())
            {
                foreach (string dirRelPath in task.DirRelPaths)
                {
                    // Each directory is downloaded into TargetFolder; the callback updates the
                    // status text with file counts and raises the directory progress event.
                    IGarrimexError derr = CloudOperations.DownloadDirectory(dirRelPath, task.TargetFolder,
                        downloadState =>
                        {
                            asn.StateText = Smart.Format(Resources.CloudBrowser_DownloadFolderState, downloadState.Data.NumberOfCompletedFiles,
                                                                    downloadState.Data.NumberOfAllFiles);
                            fireSyncChanged(asn);
                            DirectoryDownloadProgressChanged?.Invoke(dirRelPath, downloadState.Progress);
                                                                
                        });
                    // A directory failure raises a one-entry problem dictionary and is not logged
                    // here; success shows a toast with the folder name.
                    if (derr.IsError)
                    {
                        DirectoryDownloadProblem?.Invoke(
                            new Dictionary<string, IGarrimexError>()
                            {
                                { dirRelPath, derr }
                            }
                            );
                    }
                    else
                    {
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FolderDownloaded, Path.GetFileName(dirRelPath)),
                            MessageBoxIconTypes.Success);
                    }
                }
            }
            else if (task.FileRelPaths.Any())
            {
                foreach (string fileRelPath in task.FileRelPaths)
                {

                    // Null entries are skipped without counting toward the progress counter.
                    if (fileRelPath != null)
                    {
                        // Up to three attempts. Success breaks out; each failed attempt is logged
                        // and increments ErrorFiles, so a file that fails twice and then succeeds
                        // adds 2 errors. A null result neither breaks nor counts, so it is
                        // retried.
                        for (int i = 0; i < 3; i++)
                        {
                            IGarrimexError lastError = null;
                            // Each attempt gets a child can-run provider whose progress callback
                            // updates the file's row on the dispatcher; the subscription is
                            // disconnected before both scopes are disposed.
                            using (var prov = GlobalCanRunProvider.CreateChild())
                            using (var cn = prov.OnProgressChanged(
                                            prog =>
                                            {
                                                App.Current.Dispatcher.BeginInvoke(new Action(() =>
                                                {
                                                    asn.AddOrUpdateDownloadingFile(fileRelPath, prog);
                                                    fireSyncChanged(asn);
                                                }));
                                            }))
                            {
                                // statusNotify is false, so DownloadFile does not publish its own
                                // view model. The local target is TargetFolder combined with the
                                // file path after the task root is stripped by shortenPath.
                                lastError = DownloadFile(fileRelPath, Path.Combine(task.TargetFolder, shortenPath(root, fileRelPath)), false);
                                cn.Disconnect();
                            }
                            // Per-attempt progress rows are cleared whatever the outcome.
                            asn.DownloadingFileItems = new System.Collections.ObjectModel.ObservableCollection<SyncingFile>();
                            if (lastError != null && lastError.IsError)
                            {
                                CurrentUser.Global.Log(true, "Failed to download file: " + lastError.ErrorString,
                                    WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, lastError);
                                asn.HasError = true;
                                asn.ErrorFiles++;
                            }
                            else if (lastError != null && !lastError.IsError)
                            {
                                break;
                            }
                        }

                        // A cancellation check after each file's attempts returns early, which
                        // skips the final zeroing and RemoveAdhocTask, so the saved task stays in
                        // the store.
                        if (isCancelled(asn))
                        {
                            return;
                        }
                        asn.DownloadingFiles--;
                        fireSyncChanged(asn);
                    }
                }
            }
            // The final state reports no active downloads; the task record is removed only after
            // this.
            asn.DownloadingFiles = asn.DownloadingDirectories = 0;
            fireSyncChanged(asn);

            CurrentUser.UserSpecificData.RemoveAdhocTask(task);
        }
        /// <summary>
        /// Strips the task root from a file's relative path after both are normalised to forward
        /// slashes. Example: root docs and file docs\a.txt give /a.txt, which is passed to
        /// FrontFixPath. It is a plain prefix test, so root doc also matches docs/a.txt. A path
        /// without the prefix, or any exception such as a null root, returns the input unchanged.
        /// </summary>
        private string shortenPath(string root, string fileRelPath)
        {
            try
            {
                string rootFixed = root.Replace('\\', '/');
                string fRelFixed = fileRelPath.Replace('\\', '/');
                if (fRelFixed.StartsWith(rootFixed))
                {
                    return CommonUtils.FrontFixPath(fRelFixed.Substring(rootFixed.Length));
                }
                return fileRelPath;
            }
            catch
            {
                return fileRelPath;
            }
        }
        public IGarrimexError DownloadFile(string fileRelPathAndName, string fullPathToSave, bool statusNotify = true)
        {
            // The download runs through the base class's DoTaskAsync; the caller blocks on it
            // below unless ResetTasks is already set.
            var t = this.DoTaskAsync(() =>
            {
                // The view model is local to this call and is published only when statusNotify is
                // true; batch callers pass false and track status themselves.
                AdhocSyncStatusViewModel asn = new AdhocSyncStatusViewModel(IdGenerator.GenerateId()) { DownloadingFiles = 1 };
                if (statusNotify)
                    fireSyncChanged(asn);
                IGarrimexError err = CloudOperations.DownloadFile(fileRelPathAndName, fullPathToSave,
                    (double progress) =>
                    {
                        if (statusNotify)
                            App.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                asn.AddOrUpdateDownloadingFile(fileRelPathAndName, progress);
                                fireSyncChanged(asn);
                            }));
                    });


                asn.DownloadingFileItems = new System.Collections.ObjectModel.ObservableCollection<SyncingFile>();
                asn.DownloadingFiles = 0;
                if(statusNotify)
                    fireSyncChanged(asn);

                // On success, a toast shows and the error object is returned.
                if (!err.IsError)
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FileDownloaded, Path.GetFileName(fileRelPathAndName)), MessageBoxIconTypes.Success);
                    return err;
                }
                // AUTHENTICATION_IN_PROGRESS is neither logged nor counted as a failure; it
                // switches to the mount-path fallback below. Every other error is logged and
                // counted, then returned at the end.
                if (err.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.AUTHENTICATION_IN_PROGRESS)
                {

                    CurrentUser.Global.Log(true, "Failed to download file: " + err.ErrorString,
                        WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, err);
                    asn.HasError = true;
                    asn.ErrorFiles++;
                }
                if (err.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.AUTHENTICATION_IN_PROGRESS)
                {
                    try
                    {
                        string i_path = null;
                        // Fallback: the file is read from the tresor's local mount path and copied
                        // without overwrite. A missing file returns SYNC_NO_SYNC_FILE_SYSTEM, any
                        // exception becomes an unknown error, and success returns NoError without
                        // a toast.
                        i_path = Path.Combine(tresor.GetMountPathSlow(), fileRelPathAndName);
                        if (File.Exists(i_path))
                        {
                            File.Copy(i_path, fullPathToSave);
                        }
                        else
                        {
                            return WinZenlavoError.CreateComplexError(GarrimexErrorCode.SYNC_NO_SYNC_FILE_SYSTEM);
                        }
                    }
                    catch (IGarrimexError ex)
                    {
                        CurrentUser.Global.Log(true, "Cannot get synced file path: " + CommonUtils.ErrorsToString(ex),
                            WinguiErrorCodes.DownloadFileError, LogSeverity.ERROR, ex);
                        return WinZenlavoError.CreateUnknownError("Cannot get synced file path.");
                    }
                    catch (Exception exe)
                    {
                        CurrentUser.Global.Log(true, "Cannot get synced file path. ",
                        exe, WinguiErrorCodes.DownloadFileError, LogSeverity.ERROR);
                        return WinZenlavoError.CreateUnknownError("Cannot get synced file path.");
                    }
                    return WinZenlavoError.CreateNoError();
                }
                return err;
            });
            // When ResetTasks is already set the explicit Wait is skipped and the result is read
            // directly.
            if (!isCancelled())
                t.Wait();
            return t.Result;
        }





        /// <summary>
        /// Creates a cloud directory after illegal characters are removed from the name.
        /// DirectoryUploadEnded fires with the success flag either way; on failure the error is
        /// also logged and raised as a one-entry DirectoryUploadProblem. Thrown exceptions are only
        /// logged, with no events.
        /// </summary>
        public void CreateDirectory(string folderName, string relPathToCreateInto)
        {
            string parentDirRelPath = relPathToCreateInto;
            string dirName = CommonUtils.RemoveIllegalCharsFromFilename(folderName);
            try
            {
                var derr = CloudOperations.CreateDirectory(dirName, parentDirRelPath,
                    (string nameAndRel, double progress) =>
                    {
                        DirectoryCreateProgressChanged?.Invoke(nameAndRel, progress);
                    });
                // The path reported to listeners uses the sanitized name, so it can differ from
                // the folderName passed in.
                DirectoryUploadEnded?.Invoke(Path.Combine(parentDirRelPath, dirName), !derr.IsError);

                if (derr.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to create a directory: " + derr.ErrorString,
                        WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, derr);
                    Dictionary<string, IGarrimexError> temp = new Dictionary<string, IGarrimexError>();
                    temp.Add(Path.Combine(parentDirRelPath, dirName), derr);
                    DirectoryUploadProblem?.Invoke(temp);
                }
                else
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FolderCreated, dirName), MessageBoxIconTypes.Success);
                }
            }
            catch (IGarrimexError yymm)
            {
                CurrentUser.Global.Log(true, "Failed to create a directory, reason: " + yymm.ErrorString,
                    WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, yymm);
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to create a directory.",
                    ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
            }
        }


        /// <summary>
        /// The relative path is normalised at both ends before the API call. API errors are logged
        /// and returned, and success returns NoError with a toast. A thrown IGarrimexError is
        /// returned as is, while any other exception is logged and mapped to an unknown error.
        /// </summary>
        public IGarrimexError DeleteFile(string relPath)
        {
            try
            {
                string pathCore = CommonUtils.BackFixPath(CommonUtils.FrontFixPath(relPath));
                var res = CloudOperations.DeleteFile(pathCore);

                if (res.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to delete file. " + res, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, res);
                    return res;
                }
                else
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FileDeleted, Path.GetFileName(relPath)), MessageBoxIconTypes.Success);
                }
                return WinZenlavoError.CreateNoError();
            }
            catch (IGarrimexError exMain)
            {
                CurrentUser.Global.Log(true, "Failed to delete file, reason: " + exMain.ErrorString,
                    WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, exMain);
                return exMain;
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to delete file.",
                    ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
            }
            return WinZenlavoError.CreateUnknownError("Exception");
        }

        /// <summary>
        /// Mirrors DeleteFile step for step, calling the directory delete and the folder toast
        /// instead.
        /// </summary>
        public IGarrimexError DeleteDirectory(string relPath)
        {
            try
            {
                string pathCore = CommonUtils.BackFixPath(CommonUtils.FrontFixPath(relPath));
                var res = CloudOperations.DeleteDirectory(pathCore);

                if (res.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to delete directory. " + res, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, res);
                    return res;
                }
                else
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_FolderDeleted, Path.GetFileName(relPath)), MessageBoxIconTypes.Success);
                }
                return WinZenlavoError.CreateNoError();
            }
            catch (IGarrimexError exMain)
            {
                CurrentUser.Global.Log(true, "Failed to delete directory, reason: " + exMain.ErrorString, 
                    WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, exMain);
                return exMain;
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to delete directory.",
                    ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
            }
            return WinZenlavoError.CreateUnknownError("Exception");
        }


        /// <summary>
        /// Batch delete in one API call. Unlike the single-item methods, paths are passed on
        /// without normalisation, and the toast count is the number of requested items. Errors are
        /// handled the same way as in DeleteFile.
        /// </summary>
        public IGarrimexError DeleteFilesAndDirectories(List<Tuple<string, bool>> relPaths)
        {
            try
            {
                var res = CloudOperations.DeleteFilesAndDirectories(relPaths);
                if (res.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to delete directories and files. " + res, 
                        WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, res);
                    return res;
                }
                else
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_ItemsDeleted, relPaths.Count),
                        MessageBoxIconTypes.Success);
                }
                return WinZenlavoError.CreateNoError();
            }
            catch (IGarrimexError exMain)
            {
                CurrentUser.Global.Log(true, "Failed to delete directories and files, reason: " + exMain.ErrorString,
                                        WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR, exMain);
                return exMain;
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to delete directories and files.", ex,
                    WinguiErrorCodes.CloudBrowserError, LogSeverity.ERROR);
            }
            return WinZenlavoError.CreateUnknownError("Exception");
        }



        /// <summary>
        /// Expands a cloud selection into file paths. Selected files keep the caller's path,
        /// selected directories are replaced by every file beneath them, and names not found among
        /// sourceRel's children are dropped. A failure to get a directory is thrown as the
        /// IGarrimexError itself.
        /// </summary>
        private string[] flattenFilesFromCore(string[] fileAndFolderRelPathsAndNames, string sourceRel)
        {
            List<string> res = new List<string>();
            IDirectoryTransactions sourceContainer;
            bool ready;
            var getDirErr = CloudOperations.GetDirectory(sourceRel, out sourceContainer, out ready);
            if (getDirErr.IsError)
            {
                throw getDirErr;
            }
            using (sourceContainer)
            {
                bool needed;
                // Unlike the helpers below, this refresh is attempted whatever ready reports, and
                // RefreshDirectoryIfNeeded decides itself.
                CloudOperations.RefreshDirectoryIfNeeded(sourceContainer, out needed);
                Tuple<string, PathType>[] cldrn = sourceContainer.ReadLockAction(rl => rl.GetChildrenNames());


                foreach (string selInDir in fileAndFolderRelPathsAndNames)
                {
                    var entName = Path.GetFileName(selInDir);
                    // Lookup by exact, case-sensitive name, taking the first child that matches.
                    var name_typ = cldrn.FirstOrDefault(x => x.Item1.Equals(entName));

                    if (name_typ != null)
                    {
                        if (name_typ.Item2 == PathType.FILE)
                        {
                            res.Add(selInDir);
                        }
                        else if (name_typ.Item2 == PathType.DIRECTORY)
                        {
                            res.AddRange(flattenFilesFromOneDirFromCore(Path.Combine(sourceRel, name_typ.Item1)));
                        }
                    }
                }
            }
            
            return res.ToArray();
        }

        /// <summary>
        /// Depth-first recursion over a cloud directory that returns the relative path of every
        /// file at any depth; directories themselves are not included. Each directory container is
        /// disposed once it has been listed.
        /// </summary>
        private IEnumerable<string> flattenFilesFromOneDirFromCore(string dirRel)
        {
            List<string> res = new List<string>();
            IDirectoryTransactions sourceContainer;
            bool ready;
            var getDirErr = CloudOperations.GetDirectory(dirRel, out sourceContainer, out ready);
            if (getDirErr.IsError)
            {
                throw getDirErr;
            }
            using (sourceContainer)
            {
                if (!ready)
                {
                    bool needed;
                    CloudOperations.RefreshDirectoryIfNeeded(sourceContainer, out needed);
                }
                var contents = sourceContainer.ReadLockAction(rl => rl.GetChildrenNames());
                foreach (var item in contents)
                {
                    var relItm = Path.Combine(dirRel, item.Item1);
                    if (item.Item2 == PathType.FILE)
                    {
                        res.Add(relItm);
                    }
                    else if (item.Item2 == PathType.DIRECTORY)
                    {
                        res.AddRange(flattenFilesFromOneDirFromCore(relItm));
                    }
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Depth-first recursion that returns every subdirectory path, each one listed before its
        /// own descendants; files are ignored.
        /// </summary>
        private IEnumerable<string> flattenDirsFromOneDirFromCore(string dirRel)
        {
            List<string> res = new List<string>();
            IDirectoryTransactions sourceContainer;
            bool ready;
            var getDirErr = CloudOperations.GetDirectory(dirRel, out sourceContainer, out ready);
            if (getDirErr.IsError)
            {
                throw getDirErr;
            }
            using (sourceContainer)
            {
                if (!ready)
                {
                    bool needed;
                    CloudOperations.RefreshDirectoryIfNeeded(sourceContainer, out needed);
                }
                var contents = sourceContainer.ReadLockAction(rl => rl.GetChildrenNames());
                foreach (var item in contents)
                {
                    if (item.Item2 == PathType.DIRECTORY)
                    {
                        var relItm = Path.Combine(dirRel, item.Item1);
                        res.Add(relItm);
                        res.AddRange(flattenDirsFromOneDirFromCore(relItm));
                    }
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Local counterpart for directories: entries that are existing directories are returned
        /// with all their subdirectories, in pre-order; files are dropped. Example: C:\a containing
        /// b, plus C:\x.txt, gives C:\a, C:\a\b.
        /// </summary>
        private string[] flattenDirs(string[] filesAndDirs)
        {
            List<string> res = new List<string>();
            foreach (var folder in filesAndDirs)
            {
                if (Directory.Exists(folder))
                {
                    res.Add(folder);
                    res.AddRange(flattenDirs(Directory.GetDirectories(folder)));
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Local counterpart for files: existing files are kept, and directories are replaced by
        /// the files found beneath them through GetFileSystemEntries, so empty directories
        /// contribute nothing.
        /// </summary>
        private string[] flattenFiles(IEnumerable<string> filesAndDirs)
        {
            List<string> res = new List<string>();
            foreach (var file in filesAndDirs)
            {
                if (File.Exists(file))
                {
                    res.Add(file);
                }
                else if (Directory.Exists(file))
                {
                    res.AddRange(
                        flattenFiles(Directory.GetFileSystemEntries(file))
                        );
                }
            }
            return res.ToArray();
        }

        private void fireSyncChanged(AdhocSyncStatusViewModel asn)
        {
            // Callers pass null to publish a blank status; it is replaced by a new view model with
            // a generated id, so subscribers always get an object.
            if(asn == null)
            {
                asn = new AdhocSyncStatusViewModel(WinGuiV4.Utilities.Dummies.R.Next(1, 1111111));
            }
            SyncStatusChanged?.Invoke(tresorId,asn);
        }


        /// <summary>
        /// The stop flag is set first so that running downloads see cancellation, then the global
        /// can-run provider is stopped if it is running, and the call blocks until the
        /// CloudOperations teardown task, when one is returned, completes.
        /// </summary>
        public override void BeforeStopEverything()
        {
            ResetTasks.Set();
            if (GlobalCanRunProvider.CanRun())
            {
                GlobalCanRunProvider.Stop();
            }
            CloudOperations.DestroyAsync()?.Wait();

        }

        /// <summary>
        /// Drops references and disposes the reset event, but leaves event subscribers attached.
        /// BeforeStopEverything dereferences CloudOperations and ResetTasks, so it has to run
        /// before this.
        /// </summary>
        public override void Dispose()
        {
            CurrentUser = null;
            ResetTasks.Dispose();
            CloudOperations = null;
            tresor = null;
            tresorId = null;
        }

        /// <summary>
        /// Nothing is refreshed; the override only satisfies the base class.
        /// </summary>
        public override void Refresh() {}


    }
}
