using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using WinGuiV4.WebDAV.HttpServer;
using WinGuiV4.WebDAV.WebDAV;
using WinGuiV4.ZenlavoModel;
using Xunit;

namespace Zenlavo.Tests
{
    public class WebDavTests
    {
        // The files behind the server: a flat folder in memory.
        class MemoryFs : IWebDavFileSystem
        {
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public readonly List<string> Asked = new List<string>();

            byte[] file(string path)
            {
                Asked.Add(path);
                byte[] data;
                if (!Files.TryGetValue(path, out data))
                    throw new FileNotFoundException(path);
                return data;
            }

            public WebDavFileResponse[] GetItemProperties(string virtualPath, int depth = 0)
            {
                Func<string, WebDavFileResponse> item = p => new WebDavFileResponse { VirtualPath = p, Length = file(p).Length, ETag = file(p).Length.ToString() };
                if (virtualPath != "/")
                    return new[] { item(virtualPath) };
                var root = new WebDavFileResponse { VirtualPath = "/", IsDirectory = true };
                return new[] { root }.Concat(depth > 0 ? Files.Keys.Select(item) : new WebDavFileResponse[0]).ToArray();
            }

            public FileMetadata GetFileMetadata(string virtualPath) { return new FileMetadata { Length = file(virtualPath).Length, ETag = file(virtualPath).Length.ToString() }; }
            public void GetFileContent(string virtualPath, string etag, Stream outputStream) { var data = file(virtualPath); outputStream.Write(data, 0, data.Length); }
            public bool SetFileContent(string virtualPath, ref string etag, Action<Stream> fileWriterAction)
            {
                var content = new MemoryStream();
                fileWriterAction(content);
                Files[virtualPath] = content.ToArray();
                etag = content.Length.ToString();
                return true;
            }
            public bool IsReadOnly(string virtualPath) { return false; }
            public string DownloadToFile(string virtualPath, string etag) { throw new NotSupportedException(); }
            public void CreateDirectory(string virtualPath) { throw new NotSupportedException(); }
            public void CopyMove(string sourceVirtualPath, string destinationVirtualPath, bool overwrite, bool isMove) { throw new NotSupportedException(); }
            public void Delete(string virtualPath) { throw new NotSupportedException(); }
            public void SetFileProperties(string virtualPath, DateTime? modificationTime, FileAttributes? fileAttributes) { throw new NotSupportedException(); }
            public void Unlock(string virtualPath) { throw new NotSupportedException(); }
        }

        // One request over a new connection to 127.0.0.1: status code and body.
        static Tuple<int, string> send(int port, string method, string path, string body = "", string headers = "")
        {
            using (var client = new TcpClient("127.0.0.1", port))
            using (var stream = client.GetStream())
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                var head = Encoding.ASCII.GetBytes(method + " " + path + " HTTP/1.1\r\nHost: 127.0.0.1:" + port + "\r\n" + headers
                    + "Content-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(bytes, 0, bytes.Length);
                var response = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                var split = response.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                return Tuple.Create(int.Parse(response.Split(' ')[1]), response.Substring(split + 4));
            }
        }

        static int freePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ServerAnswersPropfindGetAndPutUnderItsSecretPathOnly()
        {
            var fs = new MemoryFs();
            fs.Files["/a.txt"] = Encoding.UTF8.GetBytes("hello");
            var port = freePort();
            var server = new HttpServer(IPAddress.Loopback, port,
                new WebDavRequestHandler(new WebDavPathAuthentication(new RestrictFileExtensions(fs), "Tresors_secret")), new HttpServerLogger(new StringWriter()));
            server.Start();
            try
            {
                var list = send(port, "PROPFIND", "/Tresors_secret/", headers: "Depth: 1\r\n");
                Assert.Equal(207, list.Item1);
                Assert.Contains("<D:href>/Tresors_secret/</D:href>", list.Item2);
                Assert.Contains("<D:href>/Tresors_secret/a.txt</D:href>", list.Item2);

                Assert.Equal(Tuple.Create(200, "hello"), send(port, "GET", "/Tresors_secret/a.txt"));
                Assert.Equal(201, send(port, "PUT", "/Tresors_secret/b%20c.txt", "new text").Item1);
                Assert.Equal("new text", Encoding.UTF8.GetString(fs.Files["/b c.txt"]));
                Assert.Equal(404, send(port, "GET", "/Tresors_secret/missing.txt").Item1);

                // outside the secret first segment nothing reaches the files
                fs.Asked.Clear();
                Assert.Equal(403, send(port, "PROPFIND", "/", headers: "Depth: 1\r\n").Item1);
                Assert.Equal(403, send(port, "GET", "/a.txt").Item1);
                Assert.Equal(403, send(port, "PUT", "/Tresors_other/a.txt", "x").Item1);
                Assert.Empty(fs.Asked);
                Assert.Equal("hello", Encoding.UTF8.GetString(fs.Files["/a.txt"]));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void RestrictedExtensionsAreListedWithTheBannerAndReadBackWithoutIt()
        {
            var fs = new MemoryFs();
            fs.Files["/setup.exe"] = new byte[] { 1, 2 };
            fs.Files["/notes.txt"] = new byte[] { 3 };
            var restricted = new RestrictFileExtensions(fs);

            Assert.Equal(new[] { "/", "/setup.exe_unsafe_extension", "/notes.txt" }, restricted.GetItemProperties("/", 1).Select(x => x.VirtualPath));
            Assert.Equal("/setup.exe_unsafe_extension", restricted.GetItemProperties("/setup.exe_unsafe_extension").Single().VirtualPath);

            var content = new MemoryStream();
            restricted.GetFileContent("/setup.exe_unsafe_extension", null, content);
            Assert.Equal(new byte[] { 1, 2 }, content.ToArray());
            Assert.Equal("/setup.exe", fs.Asked.Last());
        }
    }
}
