using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using WinGuiV4.WebDAV.WebDAV;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The items of tresors that aren't synced to this computer: listed, downloaded, uploaded, created, copied, moved and deleted in the cloud
    /// through the tresor's CloudBrowserOperations, as the cloud browser does.
    /// </summary>
    public partial class ZenlavoWebDavStore
    {
        private class CloudPath
        {
            public CloudBrowserOperations Operations;
            public string RelPath;
            public string Self;
        }

        private readonly Dictionary<IRuntimeId, CloudBrowserOperations> cloudOperations = new Dictionary<IRuntimeId, CloudBrowserOperations>();

        /// <returns>true for a path in a tresor that isn't synced here (the tresor itself too)</returns>
        private bool inCloud(string virtualPath, out CloudPath cloud)
        {
            cloud = null;
            var parts = split(virtualPath);
            if (parts.Length == 0)
                return false;
            var tresor = findTresor(parts[0]);
            if (tresor.IsMountedSlow)
                return false;

            CloudBrowserOperations operations;
            lock (cloudOperations)
            {
                if (!cloudOperations.TryGetValue(tresor.Id, out operations))
                    cloudOperations[tresor.Id] = operations = new CloudBrowserOperations(tresor, CurrentUser);
            }
            cloud = new CloudPath { Operations = operations, RelPath = string.Join("/", parts.Skip(1)), Self = "/" + string.Join("/", parts) };
            return true;
        }

        private static void throwIfError(IGarrimexError error, string virtualPath, bool reading)
        {
            if (error == null || !error.IsError)
                return;
            if (reading)
                throw new FileNotFoundException(virtualPath + ": " + error.ErrorString);
            throw new IOException(virtualPath + ": " + error.ErrorString);
        }

        private static WebDavFileResponse cloudFileResponse(string virtualPath, IFileTransactions file)
        {
            return file.ReadLockAction(f => new WebDavFileResponse
            {
                VirtualPath = virtualPath,
                Length = (long)f.GetFileSize(),
                Created = f.GetTimestamp(),
                LastModified = f.GetTimestamp(),
                ETag = f.GetVersion().ToString("x")
            });
        }

        private WebDavFileResponse[] cloudItemProperties(CloudPath cloud, int depth)
        {
            IDirectoryTransactions dir;
            bool changed;
            var error = cloud.Operations.GetDirectory(cloud.RelPath, out dir, out changed);
            if (error.IsError || dir == null)
            {
                IFileTransactions file;
                var fileError = cloud.Operations.GetFile(cloud.RelPath, out file);
                if (fileError.IsError || file == null)
                    throwIfError(error.IsError ? error : fileError, cloud.Self, true);
                using (file)
                    return new[] { cloudFileResponse(cloud.Self, file) };
            }

            using (dir)
            {
                var now = DateTime.UtcNow;
                var items = new List<WebDavFileResponse> { new WebDavFileResponse { VirtualPath = cloud.Self, IsDirectory = true, Created = now, LastModified = now } };
                if (depth > 0)
                {
                    foreach (var child in dir.ReadLockAction(d => d.GetChildrenNames()))
                    {
                        var childPath = cloud.Self + "/" + child.Item1;
                        IFileTransactions file;
                        if (child.Item2 == PathType.Directory)
                            items.Add(new WebDavFileResponse { VirtualPath = childPath, IsDirectory = true, Created = now, LastModified = now });
                        else if (!dir.GetLocalOrUnloadedChildFile(child.Item1, out file).IsError && file != null)
                            using (file)
                                items.Add(cloudFileResponse(childPath, file));
                    }
                }
                return items.ToArray();
            }
        }

        /// <returns>a temporary copy of the cloud file; the caller deletes it</returns>
        private static string cloudDownload(CloudPath cloud)
        {
            var target = Path.Combine(Path.GetTempPath(), "ZenlavoWebDav", Guid.NewGuid().ToString("N"), Path.GetFileName(cloud.RelPath));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            throwIfError(cloud.Operations.DownloadFile(cloud.RelPath, target, null), cloud.Self, true);
            return target;
        }

        private bool cloudUpload(CloudPath cloud, ref string etag, Action<Stream> fileWriterAction)
        {
            if (etag != null)
            {
                IFileTransactions file;
                if (!cloud.Operations.GetFile(cloud.RelPath, out file).IsError && file != null)
                    using (file)
                        if (cloudFileResponse(cloud.Self, file).ETag != etag)
                            return false;
            }

            var name = Path.GetFileName(cloud.RelPath);
            var source = Path.Combine(Path.GetTempPath(), "ZenlavoWebDav", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(source));
            try
            {
                using (var stream = new FileStream(source, FileMode.Create, FileAccess.Write))
                    fileWriterAction(stream);
                var results = cloud.Operations.UploadFilesAndDirectories(new Dictionary<string, Tuple<string, bool>> { { name, Tuple.Create(source, false) } },
                    parentOf(cloud.RelPath), false, false, AdhocFileCollisionHandling.Overwrite, null, null);
                foreach (var result in results.Values)
                    throwIfError(result, cloud.Self, false);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(source), true);
            }

            IFileTransactions uploaded;
            etag = !cloud.Operations.GetFile(cloud.RelPath, out uploaded).IsError && uploaded != null ? cloudFileResponse(cloud.Self, uploaded).ETag : null;
            uploaded.SafeDispose();
            return true;
        }

        private static string parentOf(string relPath)
        {
            var slash = relPath.LastIndexOf('/');
            return slash < 0 ? "" : relPath.Substring(0, slash);
        }

        private static void cloudCreateDirectory(CloudPath cloud)
        {
            throwIfError(cloud.Operations.CreateDirectory(Path.GetFileName(cloud.RelPath), parentOf(cloud.RelPath), null), cloud.Self, false);
        }

        private void cloudDelete(CloudPath cloud)
        {
            var isDirectory = cloudItemProperties(cloud, 0)[0].IsDirectory;
            throwIfError(isDirectory ? cloud.Operations.DeleteDirectory(cloud.RelPath) : cloud.Operations.DeleteFile(cloud.RelPath), cloud.Self, false);
        }

        /// <summary>Files are copied and moved within one tresor, keeping their name, or renamed in their folder; the cloud browser operations copy and move no folders.
        /// Without overwrite, a file of the name in the target folder is kept beside the new one.</summary>
        private void cloudCopyMove(CloudPath source, CloudPath destination, bool overwrite, bool isMove)
        {
            if (source.Operations != destination.Operations || cloudItemProperties(source, 0)[0].IsDirectory)
                throw new NotSupportedException("Only files are copied or moved in the cloud, within one tresor");
            var sourceFolder = parentOf(source.RelPath);
            var targetFolder = parentOf(destination.RelPath);
            var name = Path.GetFileName(destination.RelPath);
            if (isMove && sourceFolder == targetFolder)
            {
                throwIfError(source.Operations.RenameFile(source.RelPath, name), destination.Self, false);
                return;
            }
            if (name != Path.GetFileName(source.RelPath))
                throw new NotSupportedException("A file copied or moved in the cloud keeps its name; only a move within its folder renames it");
            throwIfError(isMove
                ? source.Operations.MoveFile(sourceFolder, targetFolder, name, !overwrite, overwrite)
                : source.Operations.CopyFile(sourceFolder, targetFolder, name, !overwrite, overwrite), destination.Self, false);
        }

        private void destroyCloudOperations()
        {
            lock (cloudOperations)
            {
                foreach (var operations in cloudOperations.Values)
                    operations.DestroyAsync();
                cloudOperations.Clear();
            }
        }
    }
}
