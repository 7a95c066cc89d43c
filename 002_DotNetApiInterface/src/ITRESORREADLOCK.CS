using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface ITresorReadLock : IDisposable
    {
        IGenericStateInfo<TresorStable, TresorUnstable, ATresorData> GetTresorInfo();

        Dictionary<string, AUserData> GetReadyUserList();
        int GetReadyUserListCount();

        Dictionary<string, AUserData> GetFullUserList(IRoamingProfileReadLock roamingProf);
        int GetFullUserListCount(IRoamingProfileReadLock roamingProf);

        PermissionType GetMyPermission();

        GarrimexErrorCode CanInvite(string UserEmailToInvite, PermissionType permission);
        bool CanChangeUserPermission(string userEmail, PermissionType toPermission);
        GarrimexErrorCode ScheduleChangeUserPermission(string userEmail, PermissionType permission, IRoamingProfileWriteLock roamingProfile);
        bool CanRemoveUser(string userEmail);
        GarrimexErrorCode ScheduleRemoveUser(string userEmail, IRoamingProfileWriteLock roamingProfile);

        bool IsOperationPermitted(TresorOperations to);
        IRuntimeId GetTresorID();
        FileType GetType();
        ATresorRecentChangeRecord[] GetRecentChanges();
    }
}
