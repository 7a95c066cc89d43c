using System;
using System.Collections.Generic;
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
    /// 002's ICloudBrowser does not carry the core's cloud browser functions yet (getting a directory by path, upload,
    /// download, create, delete, move, copy, header refresh): those operations answer with an error that names the missing call.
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

        private static IGarrimexError missing(string call)
        {
            return WinZenlavoError.CreateUnknownError("The core's cloud browser offers no " + call + " through DotNetApiInterface.ICloudBrowser.");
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
            return missing("RefreshDirectory");
        }

        public IGarrimexError RefreshDirectoryIfNeeded(IDirectoryTransactions dir, out bool wasChanged)
        {
            wasChanged = false;
            if (dir == null)
                return WinZenlavoError.CreateUnknownError("No directory to refresh.");
            return missing("RefreshDirectoryIfNeeded");
        }

        public IGarrimexError RefreshFileHeader(IFileTransactions file, ulong version = 0)
        {
            if (file == null)
                return WinZenlavoError.CreateUnknownError("No file to refresh.");
            return missing("RefreshFileHeader");
        }

        public IGarrimexError RefreshFileHeaderIfNeeded(IFileTransactions file, out bool refreshNeeded)
        {
            refreshNeeded = false;
            if (file == null)
                return WinZenlavoError.CreateUnknownError("No file to refresh.");
            return missing("RefreshFileHeaderIfNeeded");
        }
        #endregion

        #region directories and files
        public IGarrimexError GetRootDirectory(out IDirectoryTransactions dir, out bool contentChanged)
        {
            dir = null;
            contentChanged = false;
            return missing("GetRootDirectory");
        }

        public IGarrimexError GetChildDirectory(string name, IDirectoryTransactions parent, out IDirectoryTransactions dir, out bool contentChanged)
        {
            dir = null;
            contentChanged = false;
            return missing("GetChildDirectory");
        }

        public IGarrimexError GetDirectory(string relPath, out IDirectoryTransactions dir, out bool contentChanged)
        {
            if (CommonUtils.RelPathEquals(relPath ?? "", ""))
                return GetRootDirectory(out dir, out contentChanged);
            dir = null;
            contentChanged = false;
            return missing("GetDirectory");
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
        public IDictionary<Tuple<string, PathType>, IGarrimexError> UploadFilesAndDirectories(IDictionary<string, Tuple<string, bool>> namesToPathAndIsDir,
            string targetRelPath, bool resurrected, bool mergeDirs, AdhocFileCollisionHandling handling,
            Action<IStateRecord<AdhocState, ABatchAdhocData>> stateChanged, Action<double> progressChanged)
        {
            var results = new Dictionary<Tuple<string, PathType>, IGarrimexError>();
            foreach (var item in namesToPathAndIsDir)
            {
                results.Add(new Tuple<string, PathType>(CommonUtils.FixPath(targetRelPath) + item.Key, item.Value.Item2 ? PathType.Directory : PathType.File),
                    missing("UploadFilesAndDirectories"));
            }
            return results;
        }

        public IGarrimexError UploadFileToRandomFolder(string fullPath, out string uploadedRelPath, int retries, int retryDelayMs,
            Action<double> progressChanged, IProgressProvider progressProvider)
        {
            uploadedRelPath = null;
            return missing("UploadFileToRandomFolder");
        }

        public IGarrimexError DownloadFile(string fileRelPath, string fullPathToSave, Action<double> progressChanged)
        {
            return missing("DownloadFile");
        }

        public IGarrimexError DownloadDirectory(string dirRelPath, string targetFolder, Action<BatchProgress> stateChanged)
        {
            return missing("DownloadDirectory");
        }

        public IGarrimexError CreateDirectory(string name, string parentRelPath, Action<string, double> progressChanged)
        {
            return missing("CreateDirectory");
        }

        public IGarrimexError DeleteFile(string relPath)
        {
            return missing("DeleteFile");
        }

        public IGarrimexError DeleteDirectory(string relPath)
        {
            return missing("DeleteDirectory");
        }

        public IGarrimexError DeleteFilesAndDirectories(List<Tuple<string, bool>> relPathsAndIsDir)
        {
            return missing("DeleteFilesAndDirectories");
        }

        /// <param name="keepBoth">true: a file of the same name in the target folder is kept and the copy gets another name</param>
        public IGarrimexError CopyFile(string sourceFolderRelPath, string targetFolderRelPath, string fileName, bool keepBoth)
        {
            return missing("CopyFile");
        }

        /// <param name="keepBoth">true: a file of the same name in the target folder is kept and the moved one gets another name</param>
        public IGarrimexError MoveFile(string sourceFolderRelPath, string targetFolderRelPath, string fileName, bool keepBoth)
        {
            return missing("MoveFile");
        }

        public IGarrimexError RenameFile(string fileRelPath, string newName)
        {
            return missing("RenameFile");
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

    public static class ICloudBrowserExtensionMethods
    {
        /// <summary>
        /// True if the core protects the file with DRM in an rms tresor. 002's ICloudBrowser carries no such call yet: no file counts as protected.
        /// </summary>
        public static bool IsFileSubjectToDrm(this ICloudBrowser cloudBrowser, string fileName)
        {
            return false;
        }
    }
}
