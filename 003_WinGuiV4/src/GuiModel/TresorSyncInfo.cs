using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    /* Central point for tresor sync status and related stuffs */
    /// <summary>
    /// Class that stores the sync info for a particular tresor.
    /// </summary>
    public class TresorSyncInfo : IDisposable 
    {
        /// <summary>
        /// Gets the runtime Id of the tresor.
        /// </summary>
        public DotNetApiInterface.IRuntimeId TresorId { get; protected set; }

        /// <summary>
        /// Gets or sets the sync status of the tresor.
        /// </summary>
        public SyncStatus SyncStatus { get; set; }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="status">The Enum status value.</param>
        public void SetSyncState(SyncStatsStatus status)
        {
            // This maps the API sync state onto the GUI's smaller set. Both conflict states show
            // Resolving, the grace period shows Idle like a valid last sync, and waiting to start
            // indexing shows Indexing.
            switch (status)
            {
                case SyncStatsStatus.LAST_SYNC_TIME_IS_VALID:
                    this.SyncStatus = SyncStatus.Idle;
                    break;
                case SyncStatsStatus.SYNCING:
                    this.SyncStatus = SyncStatus.Syncing;
                    break;
                case SyncStatsStatus.INDEXING:
                    this.SyncStatus = SyncStatus.Indexing;
                    break;
                case SyncStatsStatus.WAITING_SCHEDULED:
                    this.SyncStatus = SyncStatus.Waiting;
                    break;
                case SyncStatsStatus.RESOLVING_CONFLICT:
                    this.SyncStatus = SyncStatus.Resolving;
                    break;
                case SyncStatsStatus.CONFLICTED:
                    this.SyncStatus = SyncStatus.Resolving;
                    break;
                case SyncStatsStatus.GRACE_PERIOD_BEFORE_START:
                    this.SyncStatus = SyncStatus.Idle;
                    break;
                case SyncStatsStatus.WAITING_STARTING_INDEXING:
                    this.SyncStatus = SyncStatus.Indexing;
                    break;
                // Unlisted states are logged as errors and fall back to Idle, so SyncStatus always
                // ends on a value from this switch.
                default:
                    App.Current.Global.Log(true, "Unknown sync stable state: " + status, WinguiErrorCodes.SyncError, LogSeverity.LogError, null);
                    this.SyncStatus = SyncStatus.Idle;
                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TresorSyncInfo" /> class.
        /// </summary>
        /// <param name="tresorId">The tresor Id.</param>
        public TresorSyncInfo(DotNetApiInterface.IRuntimeId tresorId)
        {
            // TresorId is set here or by derived classes only, since its setter is protected.
            this.TresorId = tresorId;
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose method for the object.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
