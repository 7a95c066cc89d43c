/*
 * Interfaces for data items that expose a Dummy byte array or an AuthScheme.
 */
namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    public interface IContainsDummy
    {
        byte[] Dummy { get; }
    }

    public interface IContainsAuthScheme
    {
        AuthScheme AuthScheme { get; }
    }
}
