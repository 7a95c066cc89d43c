using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Wrapper around a DRM.
    public interface IDrmTransactions : IStateRecordedTransactionBridge<IConstDrm, IDrm, DrmState, ADrmData>
    {
        /// Create new credentials for the logged in user.
        IGarrimexError CreateCredentials(IProgressProvider pp);

        /// Download the latest credentials from the server.
        IGarrimexError RefreshInfo(IProgressProvider pp, bool forceUseServer);

        /// Turns a DRM file into a plain file. It does not matter whether the logged in user is the creator.
        /// @param drmFilePath The absolute or relative local paths of the DRM-protected file to be removed.
        /// @param newFilePath The absolute or relative local paths the decrypted file should be stored at.
        IGarrimexError RemoveProtection(IProgressProvider pp, string drmFilePath, string newFilePath);

        /// Decrypts a given file into the given SecureString object.
        IGarrimexError DecryptToMemory(IProgressProvider pp, string drmFilePath, out SecureString content, out DrmRights rights);

        /// <summary>
        /// Fires when the credentials change, for example through CreateCredentials or RefreshInfo.
        /// The returned IConnection is the handle for this subscription, as with the other On
        /// methods.
        /// </summary>
        IConnection OnCredentialsChanged(VoidDelegate deleg);
    }
}
