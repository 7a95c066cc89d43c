/*
 * Encrypted link download steps, numbered from FileInfoMissing = 1 through DownloadingFile = 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum EncryptedLinkDownloaderState : uint
    {
        FileInfoMissing = 0x01,
        ReadyToDownload,
        RefreshingFileInfo,
        DownloadingFile
    }
}
