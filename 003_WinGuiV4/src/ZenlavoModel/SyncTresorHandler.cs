using System;
using System.Collections.Generic;
using System.IO;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The sync of one mounted tresor: its core sync controller, its folder and the watcher of that folder.
    /// Changes of the folder are pushed as hints; "sync now" pushes (everything when MustPushAll) and pulls.
    /// </summary>
    public class SyncTresorHandler : IDisposable
    {
        private readonly List<IConnection> connections = new List<IConnection>();

        public SyncTresorHandler(IRuntimeId tresorId, IControllerTransactions controller, string localPath, IProgressProvider progress)
        {
            TresorId = tresorId;
            TresorController = controller;
            LocalPath = localPath;
            Progress = progress;
            SyncInfo = new TresorSyncInfo(tresorId);
            IsOnNetworkDrive = CommonUtils.IsNetworkPath(localPath);

            if (Directory.Exists(localPath))
            {
                FsWatcher = new FileSystemWatcher(localPath) { IncludeSubdirectories = true };
                FsWatcher.Changed += fsWatcher_Event;
                FsWatcher.Created += fsWatcher_Event;
                FsWatcher.Deleted += fsWatcher_Event;
                FsWatcher.Renamed += fsWatcher_Event;
                FsWatcher.EnableRaisingEvents = true;
            }

            connections.Add(controller.OnSyncStatsChanged(() =>
            {
                try
                {
                    SyncInfo.SetSyncState(controller.GetSyncStats(0, 0).Status);
                }
                catch (Exception)
                {
                }
                SyncStatsChanged?.Invoke(TresorId);
            }));
        }

        public IRuntimeId TresorId { get; private set; }

        public IControllerTransactions TresorController { get; private set; }

        public IProgressProvider Progress { get; private set; }

        public string LocalPath { get; private set; }

        public TresorSyncInfo SyncInfo { get; private set; }

        public FileSystemWatcher FsWatcher { get; private set; }

        public bool IsOnNetworkDrive { get; private set; }

        public DateTime LastSyncTime { get; private set; }

        /// <summary>The next sync pushes the whole folder, not only the changed paths.</summary>
        public bool MustPushAll { get; set; }

        public bool SyncPaused { get; set; }

        public bool IsRmsUninitialized { get; set; }

        public IDictionary<string, KeyValuePair<bool, bool>> SelectiveSyncConfiguration { get; set; }

        /// <summary>The last sync stopped because its folder is gone or its disk is full.</summary>
        public bool HasPreconditionsNotSatisfiedError { get; private set; }

        /// <summary>A file or folder of the tresor's folder changed (relative path).</summary>
        public event Action<string> FileSystemWatcherEventFired;

        /// <summary>The sync stats of the tresor changed.</summary>
        public event Action<IRuntimeId> SyncStatsChanged;

        private void fsWatcher_Event(object sender, FileSystemEventArgs e)
        {
            var rel = relativePath(e.FullPath);
            try
            {
                var renamed = e as RenamedEventArgs;
                if (renamed != null)
                    TresorController.AddPushHint(relativePath(renamed.OldFullPath));
                TresorController.AddPushHint(rel);
            }
            catch (Exception)
            {
            }
            FileSystemWatcherEventFired?.Invoke(rel);
        }

        private string relativePath(string fullPath)
        {
            return fullPath.Length > LocalPath.Length ? fullPath.Substring(LocalPath.Length).TrimStart('\\', '/') : "";
        }

        /// <summary>Pushes the local changes (all when MustPushAll) and pulls the cloud's.</summary>
        public IGarrimexError SyncNow()
        {
            if (SyncPaused)
                return null;
            HasPreconditionsNotSatisfiedError = !Directory.Exists(LocalPath);
            if (HasPreconditionsNotSatisfiedError)
                return WinZenlavoError.CreateUnknownError("The folder of the tresor does not exist: " + LocalPath);

            var push = MustPushAll ? TresorController.PushAll(Progress) : TresorController.PushHints(Progress);
            if (push != null && push.IsError)
                return push;
            MustPushAll = false;
            var pull = TresorController.Pull(Progress);
            if (pull == null || !pull.IsError)
                LastSyncTime = DateTime.Now;
            return pull;
        }

        public void Dispose()
        {
            if (FsWatcher != null)
            {
                FsWatcher.EnableRaisingEvents = false;
                FsWatcher.Dispose();
                FsWatcher = null;
            }
            foreach (var c in connections)
            {
                c.Disconnect();
                c.SafeDispose();
            }
            connections.Clear();
            SyncInfo.Dispose();
            TresorController.SafeDispose();
        }
    }
}
