/*
 * NegoEx message kinds with fixed uint codes 0 to 7, from negotiation through Verify and Alert.
 */
namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    public enum MessageType : uint
    {
        InitiatorNego = 0,
        AcceptorNego = 1,
        InitiatorMetaData = 2,
        AcceptorMetaData = 3,
        Challenge = 4,
        ApRequest = 5,
        Verify = 6,
        Alert = 7
    }
}
