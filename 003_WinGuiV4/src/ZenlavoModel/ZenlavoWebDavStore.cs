using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.WebDAV.WebDAV;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The file system that the local WebDAV server serves: its root lists the signed-in user's tresors by display name
    /// (CurrentUser.TresorHolder.TresorDict), and a tresor's items are its files: where the core syncs the tresor on this computer
    /// (its mount path) they are read and written there, else in the cloud through the tresor's CloudBrowserOperations
    /// (ZenlavoWebDavStore.Cloud.cs).
    /// </summary>
    public partial class ZenlavoWebDavStore : IWebDavFileSystem, IDisposable
    {
        private bool disposed;

        /// <summary>The signed-in user of the main model; null while nobody is signed in.</summary>
        public UserSpecificObjects CurrentUser
        {
            get { return (Application.Current?.Resources["mainModel"] as MainModel)?.CurrentUser; }
        }

        private TresorModel[] tresors()
        {
            if (disposed)
                throw new ObjectDisposedException("ZenlavoWebDavStore");
            var dict = CurrentUser?.TresorHolder?.TresorDict;
            if (dict == null)
                return new TresorModel[0];
            lock (dict)
                return dict.Values.Where(x => x != null && x.IsNewTresor).ToArray();
        }

        private static string[] split(string virtualPath)
        {
            return virtualPath.Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private TresorModel findTresor(string name)
        {
            var tresor = tresors().FirstOrDefault(x => string.Equals(x.DisplayName, name, StringComparison.OrdinalIgnoreCase));
            if (tresor == null)
                throw new DirectoryNotFoundException("No tresor named " + name);
            return tresor;
        }

        /// <returns>the local path of a path inside a tresor; null for the root</returns>
        private string localPath(string virtualPath)
        {
            var parts = split(virtualPath);
            if (parts.Length == 0)
                return null;
            var tresor = findTresor(parts[0]);
            if (!tresor.IsMountedSlow)
                throw new FileNotFoundException("Tresor " + parts[0] + " is not synced to this computer");
            var root = Path.GetFullPath(tresor.GetMountPathSlow());
            var path = Path.GetFullPath(Path.Combine(new[] { root }.Concat(parts.Skip(1)).ToArray()));
            var prefix = root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!(path + Path.DirectorySeparatorChar).StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("Path outside the tresor: " + virtualPath);
            return path;
        }

        private static string etagOf(FileInfo file)
        {
            return file.LastWriteTimeUtc.Ticks.ToString("x") + "-" + file.Length.ToString("x");
        }

        private static WebDavFileResponse responseOf(string virtualPath, FileSystemInfo info)
        {
            var file = info as FileInfo;
            return new WebDavFileResponse
            {
                VirtualPath = virtualPath,
                IsDirectory = file == null,
                Length = file != null ? file.Length : 0,
                Created = info.CreationTimeUtc,
                LastModified = info.LastWriteTimeUtc,
                ETag = file != null ? etagOf(file) : null
            };
        }

        public string DownloadToFile(string virtualPath, string etag)
        {
            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
                return cloudDownload(cloud);
            var path = localPath(virtualPath);
            if (path == null || !File.Exists(path))
                throw new FileNotFoundException(virtualPath);
            return path;
        }

        public void GetFileContent(string virtualPath, string etag, Stream outputStream)
        {
            CloudPath cloud;
            var isCloud = inCloud(virtualPath, out cloud);
            var path = DownloadToFile(virtualPath, etag);
            try
            {
                using (var file = File.OpenRead(path))
                    file.CopyTo(outputStream);
            }
            finally
            {
                if (isCloud)
                    Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        public bool SetFileContent(string virtualPath, ref string etag, Action<Stream> fileWriterAction)
        {
            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
            {
                if (cloud.RelPath.Length == 0)
                    throw new UnauthorizedAccessException("A tresor is no file");
                return cloudUpload(cloud, ref etag, fileWriterAction);
            }
            var path = localPath(virtualPath);
            if (path == null)
                throw new UnauthorizedAccessException("The tresor list is no file");
            var file = new FileInfo(path);
            if (etag != null && file.Exists && etagOf(file) != etag)
                return false;
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                fileWriterAction(stream);
            file.Refresh();
            etag = etagOf(file);
            return true;
        }

        public WebDavFileResponse[] GetItemProperties(string virtualPath, int depth = 0)
        {
            var parts = split(virtualPath);
            var self = "/" + string.Join("/", parts);
            if (parts.Length == 0)
            {
                var root = new WebDavFileResponse { VirtualPath = "/", IsDirectory = true, Created = DateTime.UtcNow, LastModified = DateTime.UtcNow };
                var list = new List<WebDavFileResponse> { root };
                if (depth > 0)
                    list.AddRange(tresors().Select(x => new WebDavFileResponse { VirtualPath = "/" + x.DisplayName, IsDirectory = true, Created = root.Created, LastModified = root.LastModified }));
                return list.ToArray();
            }

            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
                return cloudItemProperties(cloud, depth);

            var path = localPath(virtualPath);
            if (File.Exists(path))
                return new[] { responseOf(self, new FileInfo(path)) };
            var dir = new DirectoryInfo(path);
            if (!dir.Exists)
                throw new FileNotFoundException(virtualPath);
            var items = new List<WebDavFileResponse> { responseOf(self, dir) };
            if (depth > 0)
                items.AddRange(dir.EnumerateFileSystemInfos().Select(x => responseOf(self + "/" + x.Name, x)));
            return items.ToArray();
        }

        public FileMetadata GetFileMetadata(string virtualPath)
        {
            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
            {
                var item = cloudItemProperties(cloud, 0)[0];
                if (item.IsDirectory)
                    throw new FileNotFoundException("Not a file: " + virtualPath);
                return new FileMetadata { Length = item.Length, LastModified = item.LastModified, ETag = item.ETag };
            }
            var file = new FileInfo(DownloadToFile(virtualPath, null));
            return new FileMetadata { Length = file.Length, LastModified = file.LastWriteTimeUtc, ETag = etagOf(file) };
        }

        public void CreateDirectory(string virtualPath)
        {
            if (split(virtualPath).Length <= 1)
                throw new UnauthorizedAccessException("Tresors are not created here");
            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
            {
                cloudCreateDirectory(cloud);
                return;
            }
            var path = localPath(virtualPath);
            if (Directory.Exists(path) || File.Exists(path))
                throw new IOException("Already exists: " + virtualPath);
            Directory.CreateDirectory(path);
        }

        public void CopyMove(string sourceVirtualPath, string destinationVirtualPath, bool overwrite, bool isMove)
        {
            if (split(sourceVirtualPath).Length <= 1 || split(destinationVirtualPath).Length <= 1)
                throw new UnauthorizedAccessException("Tresors are not copied or moved here");
            CloudPath sourceCloud, destinationCloud;
            var sourceInCloud = inCloud(sourceVirtualPath, out sourceCloud);
            var destinationInCloud = inCloud(destinationVirtualPath, out destinationCloud);
            if (sourceInCloud && destinationInCloud)
            {
                cloudCopyMove(sourceCloud, destinationCloud, overwrite, isMove);
                return;
            }
            if (sourceInCloud || destinationInCloud)
                throw new NotSupportedException("Items are not copied or moved between synced and not synced tresors");
            var source = localPath(sourceVirtualPath);
            var destination = localPath(destinationVirtualPath);
            if (File.Exists(destination) || Directory.Exists(destination))
            {
                if (!overwrite)
                    throw new IOException("Destination exists: " + destinationVirtualPath);
                Delete(destinationVirtualPath);
            }

            if (File.Exists(source))
            {
                if (isMove)
                    File.Move(source, destination);
                else
                    File.Copy(source, destination);
            }
            else if (Directory.Exists(source))
            {
                if (isMove)
                    Directory.Move(source, destination);
                else
                    copyDirectory(new DirectoryInfo(source), destination);
            }
            else
            {
                throw new FileNotFoundException(sourceVirtualPath);
            }
        }

        private static void copyDirectory(DirectoryInfo source, string destination)
        {
            Directory.CreateDirectory(destination);
            foreach (var file in source.GetFiles())
                file.CopyTo(Path.Combine(destination, file.Name));
            foreach (var dir in source.GetDirectories())
                copyDirectory(dir, Path.Combine(destination, dir.Name));
        }

        public void Delete(string virtualPath)
        {
            if (split(virtualPath).Length <= 1)
                throw new UnauthorizedAccessException("Tresors are not deleted here");
            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
            {
                cloudDelete(cloud);
                return;
            }
            var path = localPath(virtualPath);
            if (File.Exists(path))
                File.Delete(path);
            else if (Directory.Exists(path))
                Directory.Delete(path, true);
            else
                throw new FileNotFoundException(virtualPath);
        }

        /// <summary>Sets the time and attributes of a synced file; the cloud keeps its own (the client's PROPPATCH after a PUT changes nothing there).</summary>
        public void SetFileProperties(string virtualPath, DateTime? modificationTime, FileAttributes? fileAttributes)
        {
            CloudPath cloud;
            if (inCloud(virtualPath, out cloud))
                return;
            var path = localPath(virtualPath);
            if (path == null || !(File.Exists(path) || Directory.Exists(path)))
                throw new FileNotFoundException(virtualPath);
            if (modificationTime.HasValue)
                File.SetLastWriteTimeUtc(path, modificationTime.Value);
            if (fileAttributes.HasValue && File.Exists(path))
                File.SetAttributes(path, fileAttributes.Value & (FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive));
        }

        /// <summary>The store takes no locks: the synced files are watched by the core, and the cloud files are replaced whole by each upload.</summary>
        public void Unlock(string virtualPath)
        {
        }

        /// <summary>The tresor list is read-only, and so is a tresor in which the user is a reader.</summary>
        public bool IsReadOnly(string virtualPath)
        {
            var parts = split(virtualPath);
            return parts.Length == 0 || findTresor(parts[0]).GetMyPermissionSlow() == TresorPermissionType.Reader;
        }

        public void Dispose()
        {
            disposed = true;
            destroyCloudOperations();
        }
    }
}
