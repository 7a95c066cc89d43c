using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Wrapper around DriveHandlerTransactions
    public interface IDriveHandlerTransactions : IStateRecordedTransactionBridge<IConstDriveHandler, IDriveHandler, DriveHandlerState, ADriveHandlerData>
    {
        /// In TAPI Lib used for returning a set of errors wrapped in Result
        /// - if successful sets DriveHandlerTransactions::Data to point to the specified drive type
        /// - if unsuccessful returns the occurring error
        IGarrimexError LoadLibrary(IProgressProvider pp);

        /// Calling this method will
        /// - cancel a previosly initiated transaction
        /// - create a fresh ProgressProvider
        /// - start transaction
        /// - check whether the specified mouth path is available by calling DriveHandlerTransactions::check_mount_path_availability()
        ///   which is also providing the detailde description of the possbile error codes.
        /// - create a custom DriveUpdater object for the concrete driver type
        /// - call DriveUpdater::doUpdate() with a callback lambda
        /// - stop transaction
        /// - sets DriveHandlerTransactions::Data to point to the specified drive type
        /// - return with TimeResoriumError
        IGarrimexError Mount(IProgressProvider pp, string mounthPath);

        /// Removes virtual drive based on the set parameters
        /// - cancels a previosly initiated transaction
        /// - creates a fresh ProgressProvider
        /// - starts transaction
        /// - creates a custom DriveUpdater object for the concrete driver type
        /// - calls DriverUpdater::undoUpdate()
        /// - stops transaction
        IGarrimexError Unmount(IProgressProvider pp);

        /// Periodic cleanup of created temporary files
        /// - cancels a previosly initiated transaction
        /// - creates a fresh ProgressProvider
        /// - starts transaction
        /// - creates a custom DriveUpdater object for the concrete driver type
        /// - calls DriverUpdater::doCleanup()
        /// - stops transaction
        IGarrimexError Cleanup(IProgressProvider pp, TimeSpan notUsedFor);

        /// <summary>
        /// Turns a tresor id and a path inside that tresor into a filesystem path that can be
        /// opened directly. Mount, Unmount and Cleanup above each cancel any earlier transaction
        /// before they start, per their notes. This call takes no progress provider, so it cannot
        /// report progress or be cancelled through one.
        /// </summary>
        IGarrimexError GetDirectFileOpenPath(IRuntimeId tresorId, string relPath, out string fsPath);
    }
}
