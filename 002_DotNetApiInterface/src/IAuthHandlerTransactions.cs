using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// An auth handler of the workspace (IWorkspace.CreateAuthHandler): signs a user in, registers, verifies and
    /// signs out, and hands out the signed-in user's handler.
    public interface IAuthHandlerTransactions : ITransactionBridge<IConstAuthHandler, IAuthHandler>, IStateRecordedObject<AuthState, AAuthHandlerData>
    {
        /// @returns the signed-in user's handler; null while no user is signed in.
        IUserHandlerTransactions GetUserHandler();

        IGarrimexError LoginWithPassword(ICanRunProvider icp, string userEmail, SecureString password);

        IGarrimexError Logout(ICanRunProvider icp, LogoutMode mode);

        IGarrimexError PrepareRegister(ICanRunProvider icp);

        IGarrimexError Register(ICanRunProvider icp, string userEmail, SecureString password, string firstName, string lastName, string languageCode);

        IGarrimexError ResendVerificationEmail(ICanRunProvider icp);

        IGarrimexError SendDeletionEmail(ICanRunProvider icp, string userEmail);

        IGarrimexError ChangePassword(ICanRunProvider icp, SecureString oldPassword, SecureString newPassword);

        /// Two factor authentication
        IGarrimexError SelectTwoFactor(ICanRunProvider icp, TwoFactorType type, SecureString id);

        IGarrimexError SendTwoFactorResponse(ICanRunProvider icp, TwoFactorType type, SecureString code);

        IGarrimexError RenewTokensPoll(ICanRunProvider icp);

        IGarrimexError GetAccountPortalUrl(ICanRunProvider icp, AccountPortalSubpage subpage, out string url);

        /// Cloud Info
        /// @throws ZenlavoRuntimeException when the cloud info can't be had.
        CloudInfo GetCloudInfo(ICanRunProvider icp, CloudInfoRefreshMode refreshMode);
    }
}
