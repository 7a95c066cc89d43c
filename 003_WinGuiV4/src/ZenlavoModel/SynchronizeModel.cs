using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The sync of the user's mounted tresors: one SyncTresorHandler per mounted tresor, synced now and then and on demand.
    /// </summary>
    public class SynchronizeModel
    {
        private static readonly TimeSpan syncPeriod = TimeSpan.FromSeconds(30);

        private readonly Timer timer;
        private readonly object syncLock = new object();
        private readonly object runLock = new object();
        private bool stopped;

        public SynchronizeModel(UserSpecificObjects currentUser)
        {
            CurrentUser = currentUser;
            TresorControllers = new Dictionary<IRuntimeId, SyncTresorHandler>();
            timer = new Timer(_ => SyncAllNow(), null, syncPeriod, syncPeriod);
        }

        public UserSpecificObjects CurrentUser { get; private set; }

        public Dictionary<IRuntimeId, SyncTresorHandler> TresorControllers { get; private set; }

        /// <summary>The sync state of a tresor changed (tresor id).</summary>
        public event Action<IRuntimeId> TresorControllerChanged;

        private IRuntimeId keyOf(IRuntimeId tresorId)
        {
            return TresorControllers.Keys.FirstOrDefault(k => k.Id == tresorId.Id);
        }

        /// <summary>
        /// Follows the mount state of a tresor: a mounted tresor gets its controller (a new one when its folder changed), an unmounted one loses it.
        /// </summary>
        public Task UpdateController(IRuntimeId tresorId, TresorModel mountedTresor, string mountPath)
        {
            return Task.Run(() =>
            {
                lock (runLock)
                lock (syncLock)
                {
                    if (stopped)
                        return;
                    var key = keyOf(tresorId);
                    if (mountedTresor == null || string.IsNullOrEmpty(mountPath))
                    {
                        if (key != null)
                            removeController(key);
                        return;
                    }
                    if (key != null && CommonUtils.RelPathEquals(TresorControllers[key].LocalPath, mountPath))
                        return;
                    if (key != null)
                        removeController(key);

                    var controller = mountedTresor.GetControllerSlow();
                    if (controller == null)
                        return;
                    var selective = mountedTresor.GetSelectiveSyncConfig()?.Result;
                    var handler = new SyncTresorHandler(tresorId, controller, mountPath, CurrentUser.GlobalCanRunProvider)
                        { MustPushAll = true, SelectiveSyncConfiguration = selective != null && selective.Count > 0 ? selective : null };
                    handler.SyncStatsChanged += id => TresorControllerChanged?.Invoke(id);
                    TresorControllers[tresorId] = handler;
                }
                TresorControllerChanged?.Invoke(tresorId);
                SyncOneTresorNow(tresorId);
            });
        }

        public void RemoveController(IRuntimeId tresorId)
        {
            lock (runLock)
            lock (syncLock)
            {
                var key = keyOf(tresorId);
                if (key == null)
                    return;
                removeController(key);
            }
            TresorControllerChanged?.Invoke(tresorId);
        }

        private void removeController(IRuntimeId key)
        {
            var handler = TresorControllers[key];
            TresorControllers.Remove(key);
            handler.Dispose();
        }

        /// <summary>Syncs one tresor now, on the thread pool.</summary>
        public void SyncOneTresorNow(IRuntimeId tresorId)
        {
            Task.Run(() => syncOne(tresorId));
        }

        private void SyncAllNow()
        {
            IRuntimeId[] ids;
            lock (syncLock)
                ids = TresorControllers.Keys.ToArray();
            foreach (var id in ids)
                syncOne(id);
        }

        private void syncOne(IRuntimeId tresorId)
        {
            SyncTresorHandler handler;
            lock (runLock)
            {
                lock (syncLock)
                {
                    var key = keyOf(tresorId);
                    if (stopped || key == null)
                        return;
                    handler = TresorControllers[key];
                }
                try
                {
                    var error = handler.SyncNow();
                    if (error != null && error.IsError)
                        CurrentUser.Global.Log(true, "Sync of a tresor failed: " + error.ErrorString, WinguiErrorCodes.SyncError, LogSeverity.Warning, error);
                }
                catch (Exception e)
                {
                    CurrentUser.Global.Log(true, "Sync of a tresor threw.", e, WinguiErrorCodes.SyncError, LogSeverity.Warning);
                }
            }
            TresorControllerChanged?.Invoke(tresorId);
        }

        /// <summary>Whether any tresor is moving files now.</summary>
        public bool IsSyncing()
        {
            lock (syncLock)
                return TresorControllers.Values.Any(h => h.SyncInfo.SyncStatus == SyncStatus.Syncing);
        }

        /// <summary>Stops syncing and ends all controllers; waits at most the timeout for a running sync.</summary>
        public void StopCleanDisposeSync(TimeSpan timeout)
        {
            if (!Monitor.TryEnter(runLock, timeout))
                return;
            if (!Monitor.TryEnter(syncLock, timeout))
            {
                Monitor.Exit(runLock);
                return;
            }
            try
            {
                stopped = true;
                timer.Dispose();
                foreach (var key in TresorControllers.Keys.ToArray())
                    removeController(key);
            }
            finally
            {
                Monitor.Exit(syncLock);
                Monitor.Exit(runLock);
            }
        }
    }
}
