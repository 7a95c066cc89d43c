using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// The cloud browser of a tresor (ITresorTransactions.GetCloudBrowser): the tresor's directories and files as the
    /// cloud holds them, synced to this machine or not, and the operations on them. Paths are relative to the tresor's root.
    public interface ICloudBrowser : ICoreObject, IDisposable
    {
        #region directories
        /// @param contentChanged true if the directory's content changed since the browser last handed it out.
        IGarrimexError GetRootDirectory(out IDirectoryTransactions dir, out bool contentChanged);

        IGarrimexError GetChildDirectory(string name, IDirectoryTransactions parent, out IDirectoryTransactions dir, out bool contentChanged);

        IGarrimexError GetDirectory(string relPath, out IDirectoryTransactions dir, out bool contentChanged);
        #endregion

        #region refresh
        IGarrimexError RefreshDirectory(IProgressProvider pp, IDirectoryTransactions dir);

        IGarrimexError RefreshDirectoryIfNeeded(IProgressProvider pp, IDirectoryTransactions dir, out bool wasChanged);

        /// @param version the version of the file's header to get; 0 for the latest.
        IGarrimexError RefreshFileHeader(IProgressProvider pp, IFileTransactions file, ulong version);

        IGarrimexError RefreshFileHeaderIfNeeded(IProgressProvider pp, IFileTransactions file, out bool refreshNeeded);
        #endregion

        #region operations
        /// Uploads files and directories of this machine into a directory of the tresor.
        /// @param namesToFsPathAndIsDir the name of each item in the target directory, with its path on this machine and whether it is a directory.
        /// @param resurrected true if the items restore deleted ones.
        /// @param mergeDirs true if an uploaded directory merges into an existing one of its name.
        /// @param results the result of each item, by its relative path and type.
        IGarrimexError UploadFilesAndDirectories(IProgressProvider pp, IDictionary<string, Tuple<string, bool>> namesToFsPathAndIsDir, string targetRelPath,
            bool resurrected, bool mergeDirs, AdhocFileCollisionHandling handling, out IDictionary<Tuple<string, PathType>, IGarrimexError> results);

        IGarrimexError DownloadFile(IProgressProvider pp, string fileRelPath, string fsPathToSave);

        /// Downloads the directory with its content into targetFsFolder.
        IGarrimexError DownloadDirectory(IProgressProvider pp, string dirRelPath, string targetFsFolder);

        IGarrimexError CreateDirectory(IProgressProvider pp, string name, string parentRelPath);

        /// @param relPathsAndIsDir the relative path of each item with whether it is a directory.
        IGarrimexError DeleteFilesAndDirectories(IProgressProvider pp, IList<Tuple<string, bool>> relPathsAndIsDir);

        IGarrimexError CopyFile(IProgressProvider pp, string sourceRelPath, string targetFolderRelPath, string fileName, bool overwrite);

        IGarrimexError MoveFile(IProgressProvider pp, string sourceRelPath, string targetFolderRelPath, string fileName, bool overwrite);
        #endregion

        /// @returns true if the core protects the file with DRM (a file of a rights-managed tresor of a type DRM covers).
        bool IsFileSubjectToDrm(string fileName);
    }
}
