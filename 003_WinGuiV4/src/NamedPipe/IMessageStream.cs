/*
 * Describes a message stream: the underlying Stream plus its default read and write timeouts and
 * its default text encoding.
 */
namespace WinGuiV4.NamedPipe
{
    using System.IO;
    using System.IO.Pipes;
    using System.Text;

    public interface IMessageStream
    {
        int DefaultReadTimeout { get; }
        int DefaultWriteTimeout { get; }
        Encoding DefaultEncoding { get; }
        Stream Stream { get; }
    }
}
