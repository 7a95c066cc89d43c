using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IRegistrationHandler : IReadLockable<IRegistrationHandlerReadLock>, IWriteLockable<IRegistrationHandlerWriteLock>
    {
        event TEventDelegate<IGenericStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData>> StateRecordChanged;

        GarrimexErrorCode PrepareRegister();

        GarrimexErrorCode RegisterUser(ICanRunProvider icp, string userEmail, SecureString password, string firstName, string lastName, string invitationId, string referralId);
        GarrimexErrorCode VerifyResend(ICanRunProvider icp, SecureString password);
        GarrimexErrorCode VerifyCode(ICanRunProvider icp, string verifyCode, SecureString password);
        GarrimexErrorCode VerifyCheck(ICanRunProvider icp, SecureString password);
        GarrimexErrorCode LoginWithMasterkey(ICanRunProvider icp, string userEmail, byte[] masterKey);
        GarrimexErrorCode LoginWithPassword(ICanRunProvider icp, string userEmail, SecureString password);

        GarrimexErrorCode SendDeletionEmail(ICanRunProvider icp, string userEmail);

        GarrimexErrorCode GetLoginUrl(ICanRunProvider icp, out string loginUrl);
        GarrimexErrorCode GetLoginUrl(ICanRunProvider icp, SecureString password, out string loginUrl);
        GarrimexErrorCode GetLoginUrl(ICanRunProvider icp, string userEmail, SecureString password, out string loginUrl);

        CloudInfo GetCloudInfo(ICanRunProvider icp, CloudInfoRefreshMode refreshMode);

        /// <summary>
        /// Logs the user out. That is, the user is no longer recognized as logged in, but all of the user's tresors stay mounted.
        /// Logging in again with the master key will restore access without mounting the tresors again.
        /// </summary>
        GarrimexErrorCode Logout();

        string GetProfileDirectory();
        string GetUserProfileDirectory(string userEmail);
    }
}
