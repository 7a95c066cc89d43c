namespace WinGuiV4.GuiModel
{
    using DataStore;
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using SmartFormat;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenlavoModel;
    using Utilities;
    using ViewModel;

    public interface IUpDownStore
    {
        /// <summary>
        /// Takes the main model as an argument rather than holding one.
        /// </summary>
        void DisposeAllUploaderDownloaders(MainModel mmo);
        void DisposeOneUploaderDownloaderIfNeeded(IRuntimeId tresorId);
        /// <summary>
        /// Both this and GetUploaderDownloader look the model up by tresor id; only this one takes
        /// the URI and user needed to create it.
        /// </summary>
        IUploaderDownloaderModel CreateOrGetUploaderDownloader(IRuntimeId tresorId, string tresorUri, UserSpecificObjects currentUser);
        IUploaderDownloaderModel GetUploaderDownloader(IRuntimeId tresorId);
    }

    public interface IUploaderDownloaderModel
    {
        /// <summary>
        /// Unlike DownloadFilesAndFoldersTask, the caller must commit after this call.
        /// </summary>
        void
            UploadFilesAndFolders(string[] fileAndFolderFullPathsAndNames, string relPathToUpload, bool mergeDirs, AdhocFileCollisionHandling handling); // does not commit!

        /// <summary>
        /// Paths that could not be copied come back in failedToCopy rather than as an error.
        /// </summary>
        void CopyFilesAndFolders(string[] fileAndFolderFullPathsAndNames, string fullPathToUpload_local, out string[] failedToCopy);

        void DownloadFilesAndFoldersTask(TresorAdHocTask task); // commits its own transaction
        void UploadFilesAndFoldersTask(TresorAdHocTask task, bool isResurrected, bool mergeDirs, AdhocFileCollisionHandling handling); // marks task as started even before starting new thread to avoid anything bad

        IGarrimexError DownloadFile(string fileRelPathAndName, string fullPathToSave, bool statusNotify = true);
        void CreateDirectory(string folderName, string relPathToCreateInto);
        void CreateDirectoryLocally(string fullPath);

        CloudBrowserOperations CloudOperations { get; set; } // just a pass through object now, if I move the above methods to somewhere (?now I remotely control -> autonomy only if I run above models remote) -> not everything (like progress event subscriptions) are remoted atm

        // Direct Upload Related / This is the event that sends the progress data, the event handler changes the ProgressBar directly(AnimateProdgressBarTo) in the view.
        event Action<string, double> DirectoryUploadProgressChanged;
        event Action<string, double> DirectoryDownloadProgressChanged;
        event Action<string, double> DirectoryCreateProgressChanged;

        // these reflect the current cloud operation !! which if it is a recovered download -> then directly calls the gui too from here, but we need both (wtf)
        event Action<string, double> FileUploadProgressChanged;
        event Action<string, double> FileDownloadProgressChanged;

        // this is for the arrows displayed, when it is successful
        event Action<string, bool> FileUploadEnded;
        event Action<string, bool> DirectoryUploadEnded;

        // Used on direct uploads
        event Action<string, IGarrimexError> FileUploadProblem;
        /// <summary>
        /// A whole directory's problems come in one dictionary, one error per key, rather than one
        /// event each.
        /// </summary>
        event Action<Dictionary<string, IGarrimexError>> DirectoryUploadProblem;
        event Action<Dictionary<string, IGarrimexError>> DirectoryDownloadProblem;
        #region no cache files and dirs
        // to direct download
        bool DownloadFilesAndFolders(string[] fileAndFolderRelPathsAndNames, string fullPathToDownload, string sourceRelPath);
        #endregion no cache files and dirs

        // this is used to indicate the two states uploading and synching (TaskStatus = true, means task failed)
        event Action<IRuntimeId, AdhocSyncStatusViewModel> SyncStatusChanged;
        /// <summary>
        /// Deletions report failure through the returned error object.
        /// </summary>
        IGarrimexError DeleteFile(string relPath);
        IGarrimexError DeleteDirectory(string relPath);
        /// <summary>
        /// Takes several paths in one call, each paired with a bool.
        /// </summary>
        IGarrimexError DeleteFilesAndDirectories(List<Tuple<string, bool>> relPaths);
    }
}
