using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface ILocalProfileReadLock : IDisposable
    {
        IGenericStateInfo<LocalStable, LocalUnstable, ALocalProfileData> GetTresorLocalState(IRuntimeId tresorID);
        IController GetController(IRuntimeId tresorID);
        IRuntimeId GetTresorIDFromLocalPath(string localPath, out string relPath);
        uint GetPermittedTresorOperations(IRuntimeId tresorID);

        GarrimexErrorCode CanMountPath(string mountPath);
        
        byte[] GetAdditionalData(string name);
        bool IsTresorOperationPermitted(LocalProfileOperations lpo, IRuntimeId tresorID);
    }
}
