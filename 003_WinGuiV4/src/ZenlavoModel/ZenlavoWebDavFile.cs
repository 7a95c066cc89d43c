using System;
using WebDAVSharp.Server.Stores;
using System.IO;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// Represents a resource that is a document, like a file
    /// </summary>
    public class ZenlavoWebDavFile : ZenlavoWebDavItem, IWebDavStoreDocument, IWebDavStoreDocumentIoC
    {
        /// <summary>
        /// The length of the information in this resource, in bytes.
        /// </summary>
        public long Size { get; private set; }

        /// <summary>
        /// The MIME-type of the content
        /// </summary>
        public string MimeType { get; private set; }

        /// <summary>
        /// The Entity-Tag (ETag) associated with the resource.
        /// </summary>
        public string Etag { get; private set; }

        /// <summary>
        /// Streams are unsupported. Content moves only through ReadFileToStream and
        /// WriteFileFromStream, which hand this file to Store.
        /// </summary>
        public Stream OpenReadStream()
        {
            throw new NotSupportedException();
        }

        public Stream OpenWriteStream(bool append)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Store must be set, or this call fails.
        /// </summary>
        public void ReadFileToStream(Stream outStream, Action<long> contentLengthSetter)
        {
            Store.ReadFileToStream(this, outStream, contentLengthSetter);
        }

        public void WriteFileFromStream(Stream inStream, long fileLength)
        {
            Store.WriteFileFromStream(this, inStream, fileLength);
        }
    }
}
