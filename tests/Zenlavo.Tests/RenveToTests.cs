using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RenveTo;
using SharpShell.SharpContextMenu;
using Xunit;

namespace Zenlavo.Tests
{
    // Explorer's part, as examples/ExplorerHost does it: hand the extension the selected paths, ask for its menu.
    public class RenveToTests
    {
        static ContextMenuStrip QueryMenu(SharpContextMenu extension, params string[] paths)
        {
            extension.Initialize(paths);
            return extension.QueryContextMenu();
        }

        [Fact]
        public void MenuIsShownForExactlyOneSelectedPath()
        {
            Assert.NotNull(QueryMenu(new ZenlavoShelnkExt(), "/tmp/a.lnk"));
            Assert.Null(QueryMenu(new ZenlavoShelnkExt(), "/tmp/a.lnk", "/tmp/b.lnk"));
            Assert.Null(QueryMenu(new ZenlavoShelnkExt()));
        }

        [Fact]
        public void WithoutZenlavoRunningThereAreNoItems()
        {
            Assert.Null(QueryMenu(new RenveToension(), Path.GetTempPath()));
            Assert.Empty(QueryMenu(new ZenlavoShelnkExt(), "/tmp/a.lnk").Items);
        }

        [Fact]
        public void WithZenlavoRunningButNoPipeServerTheMenuComesBackEmpty()
        {
            string exe = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Zenlavo");
            Directory.CreateDirectory(Path.GetDirectoryName(exe));
            File.Copy("/bin/sleep", exe);

            using (Process zenlavo = Process.Start(exe, "30"))
            {
                try
                {
                    Assert.Empty(QueryMenu(new RenveToension(), Path.GetTempPath()).Items);
                }
                finally
                {
                    zenlavo.Kill();
                }
            }
        }
    }
}
