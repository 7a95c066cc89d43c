using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The cloud file and directory operations of one tresor (list, upload, download, create, delete, move, copy),
    /// over the core's cloud browser of the tresor (ITresorTransactions.GetCloudBrowser) and its file and directory transactions.
    /// Each core call runs under a child of the user's stoppable provider; a progress callback follows its OnProgressChanged.
    /// </summary>
    public class CloudBrowserOperations
    {
        private readonly TresorModel tresor;
        private readonly UserSpecificObjects currentUser;
        private ICloudBrowser cloudBrowser;

        /// <summary>
        /// Progress of a batch operation (upload or download of several items)
        /// </summary>
        public class BatchProgress
        {
            public ABatchAdhocData Data { get; set; }
            public double Progress { get; set; }
        }

        public CloudBrowserOperations(TresorModel tresor, UserSpecificObjects currentUser)
        {
            this.tresor = tresor;
            this.currentUser = currentUser;
        }

        /// <summary>
        /// The core's cloud browser of the tresor
        /// </summary>
        public ICloudBrowser CloudBrowser
        {
            get
            {
                if (cloudBrowser == null)
                    cloudBrowser = tresor.GetCloudBrowser();
                return cloudBrowser;
            }
        }

        /// <summary>
        /// Runs the core call under <paramref name="progressProvider"/>, or else under a child of the user's provider made for the call;
        /// <paramref name="progressChanged"/> gets the provider's progress meanwhile.
        /// </summary>
        private IGarrimexError run(Action<double> progressChanged, Func<IProgressProvider, IGarrimexError> call, IProgressProvider progressProvider = null)
        {
            var pp = progressProvider ?? currentUser.GlobalCanRunProvider.CreateChild();
            var connection = progressChanged == null ? null : pp.OnProgressChanged(progress => progressChanged(progress));
            try
            {
                return call(pp);
            }
            finally
            {
                connection.SafeDispose();
                if (progressProvider == null)
                    pp.SafeDispose();
            }
        }

        #region refresh
        public IGarrimexError RefreshCloudBrowser()
        {
            return tresor.RefreshCloudBrowser();
        }

        public IGarrimexError RefreshDirectory(IDirectoryTransactions dir)
        {
            if (dir == null)
                return WinZenlavoError.CreateUnknownError("No directory to refresh.");
            return run(null, pp => CloudBrowser.RefreshDirectory(pp, dir));
        }

        public IGarrimexError RefreshDirectoryIfNeeded(IDirectoryTransactions dir, out bool wasChanged)
        {
            wasChanged = false;
            if (dir == null)
                return WinZenlavoError.CreateUnknownError("No directory to refresh.");
            bool changed = false;
            var err = run(null, pp => CloudBrowser.RefreshDirectoryIfNeeded(pp, dir, out changed));
            wasChanged = changed;
            return err;
        }

        public IGarrimexError RefreshFileHeader(IFileTransactions file, ulong version = 0)
        {
            if (file == null)
                return WinZenlavoError.CreateUnknownError("No file to refresh.");
            return run(null, pp => CloudBrowser.RefreshFileHeader(pp, file, version));
        }

        public IGarrimexError RefreshFileHeaderIfNeeded(IFileTransactions file, out bool refreshNeeded)
        {
            refreshNeeded = false;
            if (file == null)
                return WinZenlavoError.CreateUnknownError("No file to refresh.");
            bool needed = false;
            var err = run(null, pp => CloudBrowser.RefreshFileHeaderIfNeeded(pp, file, out needed));
            refreshNeeded = needed;
            return err;
        }
        #endregion

        #region directories and files
        public IGarrimexError GetRootDirectory(out IDirectoryTransactions dir, out bool contentChanged)
        {
            return CloudBrowser.GetRootDirectory(out dir, out contentChanged);
        }

        public IGarrimexError GetChildDirectory(string name, IDirectoryTransactions parent, out IDirectoryTransactions dir, out bool contentChanged)
        {
            return CloudBrowser.GetChildDirectory(name, parent, out dir, out contentChanged);
        }

        public IGarrimexError GetDirectory(string relPath, out IDirectoryTransactions dir, out bool contentChanged)
        {
            if (CommonUtils.RelPathEquals(relPath ?? "", ""))
                return GetRootDirectory(out dir, out contentChanged);
            return CloudBrowser.GetDirectory(relPath, out dir, out contentChanged);
        }

        public IGarrimexError GetFreshDirectory(string relPath, out IDirectoryTransactions dir)
        {
            bool changed;
            var err = GetDirectory(relPath, out dir, out changed);
            if (err.IsError || changed)
                return err;
            return RefreshDirectory(dir);
        }

        /// <summary>
        /// The file at the relative path: the child file of its directory, local or not yet loaded
        /// </summary>
        public IGarrimexError GetFile(string relPath, out IFileTransactions file)
        {
            file = null;
            string fixedPath = CommonUtils.FrontFixPath(CommonUtils.BackFixPath(relPath ?? "")).Replace('\\', '/');
            int slash = fixedPath.LastIndexOf('/');
            string dirPath = slash < 0 ? "" : fixedPath.Substring(0, slash);
            string name = slash < 0 ? fixedPath : fixedPath.Substring(slash + 1);
            IDirectoryTransactions dir;
            bool changed;
            var err = GetDirectory(dirPath, out dir, out changed);
            if (err.IsError)
                return err;
            using (dir)
                return dir.GetLocalOrUnloadedChildFile(name, out file);
        }
        #endregion

        #region operations
        /// <param name="stateChanged">not called: the core's upload reports its progress only, not a batch state record</param>
        public IDictionary<Tuple<string, PathType>, IGarrimexError> UploadFilesAndDirectories(IDictionary<string, Tuple<string, bool>> namesToPathAndIsDir,
            string targetRelPath, bool resurrected, bool mergeDirs, AdhocFileCollisionHandling handling,
            Action<IStateRecord<AdhocState, ABatchAdhocData>> stateChanged, Action<double> progressChanged)
        {
            IDictionary<Tuple<string, PathType>, IGarrimexError> results = null;
            var err = run(progressChanged, pp => CloudBrowser.UploadFilesAndDirectories(pp, namesToPathAndIsDir, targetRelPath, resurrected, mergeDirs, handling, out results));
            if (results != null)
                return results;
            results = new Dictionary<Tuple<string, PathType>, IGarrimexError>();
            foreach (var item in namesToPathAndIsDir)
            {
                results.Add(new Tuple<string, PathType>(CommonUtils.FixPath(targetRelPath) + item.Key, item.Value.Item2 ? PathType.Directory : PathType.File), err);
            }
            return results;
        }

        /// <summary>
        /// Uploads the file into a new folder of a random name in the tresor's root; a failed upload (not a cancelled one) is tried again,
        /// at most <paramref name="retries"/> times, <paramref name="retryDelayMs"/> apart.
        /// </summary>
        public IGarrimexError UploadFileToRandomFolder(string fullPath, out string uploadedRelPath, int retries, int retryDelayMs,
            Action<double> progressChanged, IProgressProvider progressProvider)
        {
            string folder = Guid.NewGuid().ToString("N");
            string name = Path.GetFileName(fullPath);
            uploadedRelPath = folder + "/" + name;
            bool created = false;
            for (int attempt = 0; ; attempt++)
            {
                var err = run(progressChanged, pp =>
                {
                    if (!created)
                    {
                        var createErr = CloudBrowser.CreateDirectory(pp, folder, "");
                        if (createErr.IsError)
                            return createErr;
                        created = true;
                    }
                    IDictionary<Tuple<string, PathType>, IGarrimexError> results;
                    var uploadErr = CloudBrowser.UploadFilesAndDirectories(pp, new Dictionary<string, Tuple<string, bool>> { { name, Tuple.Create(fullPath, false) } },
                        folder, false, false, AdhocFileCollisionHandling.Overwrite, out results);
                    return uploadErr.IsError || results == null ? uploadErr : results.Values.FirstOrDefault(r => r.IsError) ?? uploadErr;
                }, progressProvider);
                if (!err.IsError || attempt >= retries || err.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.OperationCancelled)
                    return err;
                Thread.Sleep(retryDelayMs);
            }
        }

        public IGarrimexError DownloadFile(string fileRelPath, string fullPathToSave, Action<double> progressChanged)
        {
            return run(progressChanged, pp => CloudBrowser.DownloadFile(pp, fileRelPath, fullPathToSave));
        }

        /// <param name="stateChanged">not called: the core's download reports its progress only, not a batch state record</param>
        public IGarrimexError DownloadDirectory(string dirRelPath, string targetFolder, Action<BatchProgress> stateChanged)
        {
            return run(null, pp => CloudBrowser.DownloadDirectory(pp, dirRelPath, targetFolder));
        }

        /// <param name="progressChanged">gets the relative path of the new directory and the progress</param>
        public IGarrimexError CreateDirectory(string name, string parentRelPath, Action<string, double> progressChanged)
        {
            string relPath = Path.Combine(parentRelPath ?? "", name);
            return run(progressChanged == null ? (Action<double>)null : progress => progressChanged(relPath, progress),
                pp => CloudBrowser.CreateDirectory(pp, name, parentRelPath));
        }

        public IGarrimexError DeleteFile(string relPath)
        {
            return DeleteFilesAndDirectories(new List<Tuple<string, bool>> { Tuple.Create(relPath, false) });
        }

        public IGarrimexError DeleteDirectory(string relPath)
        {
            return DeleteFilesAndDirectories(new List<Tuple<string, bool>> { Tuple.Create(relPath, true) });
        }

        public IGarrimexError DeleteFilesAndDirectories(List<Tuple<string, bool>> relPathsAndIsDir)
        {
            return run(null, pp => CloudBrowser.DeleteFilesAndDirectories(pp, relPathsAndIsDir));
        }

        /// <param name="keepBoth">true: a file of the same name in the target folder is kept and the copy gets another name beside it;
        /// else a file of the name there gives error 348, or is overwritten when <paramref name="overwrite"/></param>
        public IGarrimexError CopyFile(string sourceFolderRelPath, string targetFolderRelPath, string fileName, bool keepBoth, bool overwrite = false)
        {
            return run(null, pp => CloudBrowser.CopyFile(pp, Path.Combine(sourceFolderRelPath ?? "", fileName), targetFolderRelPath,
                keepBoth ? freeName(targetFolderRelPath, fileName) : fileName, overwrite && !keepBoth));
        }

        /// <param name="keepBoth">true: a file of the same name in the target folder is kept and the moved one gets another name beside it;
        /// else a file of the name there gives error 348, or is overwritten when <paramref name="overwrite"/></param>
        public IGarrimexError MoveFile(string sourceFolderRelPath, string targetFolderRelPath, string fileName, bool keepBoth, bool overwrite = false)
        {
            return run(null, pp => CloudBrowser.MoveFile(pp, Path.Combine(sourceFolderRelPath ?? "", fileName), targetFolderRelPath,
                keepBoth ? freeName(targetFolderRelPath, fileName) : fileName, overwrite && !keepBoth));
        }

        /// <summary>
        /// The name itself if no item of the folder has it, else the first free of "name (2).ext", "name (3).ext"...
        /// </summary>
        private string freeName(string folderRelPath, string fileName)
        {
            IDirectoryTransactions dir;
            var err = GetFreshDirectory(folderRelPath ?? "", out dir);
            using (dir)
            {
                if (err.IsError || dir == null)
                    return fileName;
                var taken = new HashSet<string>(dir.ReadLockAction(d => d.GetChildrenNames()).Select(x => x.Item1), StringComparer.OrdinalIgnoreCase);
                string name = fileName;
                for (int n = 2; taken.Contains(name); n++)
                    name = Path.GetFileNameWithoutExtension(fileName) + " (" + n + ")" + Path.GetExtension(fileName);
                return name;
            }
        }

        /// <summary>
        /// The file is moved within its folder under the new name (no file of that name is overwritten)
        /// </summary>
        public IGarrimexError RenameFile(string fileRelPath, string newName)
        {
            return run(null, pp => CloudBrowser.MoveFile(pp, fileRelPath, Path.GetDirectoryName(fileRelPath) ?? "", newName, false));
        }
        #endregion

        public Task DestroyAsync()
        {
            return Task.Run(() =>
            {
                cloudBrowser.SafeDispose();
                cloudBrowser = null;
            });
        }
    }
}
