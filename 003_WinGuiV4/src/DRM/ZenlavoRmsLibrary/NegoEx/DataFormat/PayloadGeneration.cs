/*
 * Contracts for NegoEx data: serializing to bytes, writing into a NegoExPayload, and messages that
 * keep their header and original bytes.
 */
namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    public interface ISaveable
    {
        byte[] ToBytes();
    }

    public interface IGeneratesPayload
    {
        void GeneratePayload(NegoExPayload payload);
    }

    public interface IMessage
    {
        MessageHeader Header { get; }

        byte[] OriginalData { get; }
        byte[] ToBytes();
    }
}
