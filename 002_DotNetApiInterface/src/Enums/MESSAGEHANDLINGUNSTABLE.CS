namespace DotNetApiInterface.Enums
{
    public enum MessageHandlingUnstable
    {
        MHS_DownloadingMessages = 1, // displayed as: Downloading Messages
        MHS_HandlingMessages, // displayed as: Handling Messages
        MHS_ProcessingMessageTransaction // displayed as: Processing "Invitations"
    }
}
