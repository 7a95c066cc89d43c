using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IRoamingProfileWriteLock : IRoamingProfileReadLock, IDisposable
    {
        bool AckPendingTresorError(IRuntimeId tresorID, ulong errorID);
        GarrimexErrorCode RemovePendingUserRecord(IRuntimeId recordID);
        bool AckReadyTresorError(IRuntimeId tresorID, ulong errorID);
        bool AckPendingUserError(IRuntimeId recordID, ulong errorID);
        bool AckChangingUserError(IRuntimeId recordID, ulong errorID);

        void SetAdditionalData(string name, byte[] value);
        bool DeleteAdditionalData(string name);
        void CleanStateRecords();
    }
}
