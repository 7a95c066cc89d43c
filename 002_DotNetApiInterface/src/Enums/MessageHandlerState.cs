/*
 * States of the message handler, numbered from 1, so a default value of zero matches no member.
 */
namespace DotNetApiInterface.Enums
{
    public enum MessageHandlerState : uint
    {
        Idle = 1,
        DownloadingMessages,
        HandlingMessages,
        ProcessingMessage
    }
}
