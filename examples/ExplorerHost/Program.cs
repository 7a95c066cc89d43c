// Does Explorer's part for 004_RenveTo: hands each context-menu extension in RenveTo.dll that is registered for
// the path given (its COMServerAssociation) the path, asks it for its menu, prints the items and clicks the one named.
// Usage: ExplorerHost.exe <path> [item]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SharpShell.Attributes;
using SharpShell.SharpContextMenu;

namespace ExplorerHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: ExplorerHost.exe <path> [item]");
                return 1;
            }

            var extensions = Assembly.Load("RenveTo").GetTypes().Where(t => t.IsSubclassOf(typeof(SharpContextMenu)) && !t.IsAbstract && registeredFor(t, args[0]));
            foreach (var type in extensions)
            {
                var extension = (SharpContextMenu)Activator.CreateInstance(type);
                extension.Initialize(new[] { args[0] });

                ContextMenuStrip menu = extension.QueryContextMenu();
                Console.WriteLine(type.Name + ": " + (menu == null ? "no menu" : menu.Items.Count + " item(s)"));
                if (menu == null)
                    continue;

                foreach (ToolStripItem item in menu.Items)
                {
                    Console.WriteLine("  " + item.Text);
                    if (args.Length > 1 && item.Text == args[1])
                    {
                        Console.WriteLine("  clicked " + item.Text);
                        item.PerformClick();
                    }
                }
            }

            return 0;
        }

        // Explorer asks an extension only for the items it is registered for: all files (and folders), or a class such as
        // lnkfile, the shortcuts
        static bool registeredFor(Type type, string path)
        {
            bool isFolder = Directory.Exists(path), isLink = path.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase);
            return type.GetCustomAttributes(typeof(COMServerAssociationAttribute), false).Cast<COMServerAssociationAttribute>().Any(a =>
                a.AssociationType == AssociationType.AllFilesAndFolders || (a.AssociationType == AssociationType.AllFiles && !isFolder)
                || (a.AssociationType == AssociationType.Class && isLink && a.Associations.Contains("lnkfile")));
        }
    }
}
