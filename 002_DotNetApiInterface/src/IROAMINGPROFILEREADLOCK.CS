using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IRoamingProfileReadLock : IDisposable
    {
        IGenericStateInfo<PendingUserStable, PendingUserUnstable, APendingUserData> GetPendingUserRecord(IRuntimeId recordID);
        IGenericStateInfo<PendingTresorStable, PendingTresorUnstable, APendingTresorData> GetPendingTresorRecord(IRuntimeId tresorID);
        IGenericStateInfo<ChangingUserStable, ChangingUserUnstable, AExtendedUserData> GetChangingUserRecord(IRuntimeId recordID);
        IGenericStateInfo<TresorStable, TresorUnstable, ATresorData> GetReadyTresorRecord(IRuntimeId tresorID);

        Dictionary<IRuntimeId, IGenericStateInfo<PendingUserStable, PendingUserUnstable, APendingUserData>> GetPendingUserList();
        int GetPendingUserListCount();
        Dictionary<IRuntimeId, IGenericStateInfo<PendingUserStable, PendingUserUnstable, APendingUserData>> GetPendingUserList(IRuntimeId tresorID);
        int GetPendingUserListCount(IRuntimeId tresorID);
        Dictionary<IRuntimeId, IGenericStateInfo<ChangingUserStable, ChangingUserUnstable, AExtendedUserData>> GetChangingUserList();
        int GetChangingUserListCount();
        Dictionary<IRuntimeId, IGenericStateInfo<ChangingUserStable, ChangingUserUnstable, AExtendedUserData>> GetChangingUserList(IRuntimeId tresorID);
        int GetChangingUserListCount(IRuntimeId tresorID);
        Dictionary<IRuntimeId, IGenericStateInfo<PendingTresorStable, PendingTresorUnstable, APendingTresorData>> GetPendingTresorList();
        int GetPendingTresorListCount();
        Dictionary<IRuntimeId, IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> GetReadyTresorList();
        int GetReadyTresorListCount();

        ITresor GetTresor(IRuntimeId tresorID);

        string GetUserEmail();
        string GetUserFirstName();
        string GetUserLastName();
        byte[] GetClientCertX509();
        RMSUserCredentials GetRMSCredentials();

        ILocalProfile GetLocalProfile();
        byte[] GetAdditionalData(string name);
        byte[] GetMasterKey();
        Dictionary<string, AGeneralUserData> GetFriends();

        bool CanLeaveTresor(IRuntimeId tresorID);
        bool CanDeleteTresor(IRuntimeId tresorID);
        bool CanRenameTresor(IRuntimeId tresorID);
        bool CanSetRmsEnabledOnTresor(IRuntimeId tresorID);

        /// <summary>
        /// Returns the absolute path to this user's roaming profile, which contains all the required information about this user's tresors
        /// and other information.
        /// </summary>
        /// <returns>The path where this user's roaming profile is stored on the local system</returns>
        string GetRoamingProfilePath();
    }
}
