/*
 * Declares the contract for encrypted file links. It covers reading share URLs or link data for a
 * shared file, sharing files inside or outside a tresor, and modifying shares. It also lists every
 * encrypted and live link. The silent flow comes in two steps, a prepare call and a finish call,
 * and has its own cancel request. DataDifferType names what can differ between two sets of link
 * data: nothing, the download expiry or the password.
 */
namespace WinGuiV4.GuiModel
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal enum DataDifferType
    {
        None,
        DownloadExpire,
        Password
    }

    /// <summary>
    /// The interface extends IDisposable, so whoever holds an implementation must dispose it.
    /// </summary>
    public interface IEncryptedLinkManager : IDisposable
    {
        Task<string> GetShareUrlForSharedFileId(IRuntimeId tresorId, IRuntimeId sharedFileId);
        /// <summary>
        /// This overload takes the tresor model instead of its runtime id.
        /// </summary>
        Task<string> GetShareUrlForSharedFileId(TresorModel tresor, IRuntimeId sharedFileId);
        Task<AEncryptedLinkData> GetShareDataForSharedFileId(IRuntimeId tresorId, IRuntimeId sharedFileId);
        Task<string> GetShareUrlForSharedFileIdSlow(IRuntimeId tresorId, IRuntimeId sharedFileId);
        /// <summary>
        /// fromGui defaults to false, so callers that are not the GUI can leave it out.
        /// </summary>
        Task<IRuntimeId> ShareFileInTresor(string fileRelPath, IRuntimeId tresorId, bool fromGui = false);
        Task<IRuntimeId> ShareFileOutOfTresorWithWindow(string fileFullPath);
        bool IsFileInSyncedTresor(string fileFullPath, out IRuntimeId theId, out string fileRelPath);
        bool IsFileInThisSyncedTresor(string fileRelPath, TresorModel tresor);
        bool IsExistingShare(IFileTransactions file, TresorModel tresor, out IRuntimeId existingId);
        Task ModifyShare(string fileRelPath, IRuntimeId shareId, IRuntimeId tresorId);
        void ShowBalloonTipForEncryptedLinkCopy(string fileName, string theCompleteShareUrl);
        Task ModifyShare(string fileRelPath, IRuntimeId tresorId);
        Task<UploadEncryptedLinkStatus> PrepareShareFileSilent(PrepareEncryptedLinkRequest request);
        Task<CreateEncryptedLinkResponse> FinishShareFileSilent(CreateEncryptedLinkRequest request);
        void CancelShellShareFile(CancelRequest request);
        Task<bool> CheckCanCreateLink();
        Task<IDictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>>> GetAllEncryptedLinks();
        Task<IDictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>>> GetAllLiveLinks();
    }
}
