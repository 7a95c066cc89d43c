// Does Explorer's part for 004_RenveTo: hands each context-menu extension in RenveTo.dll the path given,
// asks it for its menu, prints the items and clicks the one named.
// Usage: ExplorerHost.exe <path> [item]
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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

            var extensions = Assembly.Load("RenveTo").GetTypes().Where(t => t.IsSubclassOf(typeof(SharpContextMenu)) && !t.IsAbstract);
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
    }
}
