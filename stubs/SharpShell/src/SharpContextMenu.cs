// Stand-in for SharpShell's SharpContextMenu (the SharpShell library is not served here):
// the base of a context-menu extension. A host (Explorer, or examples/ExplorerHost) hands it the
// selected paths with Initialize and asks for the menu with QueryContextMenu.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SharpShell.SharpContextMenu
{
    public abstract class SharpContextMenu
    {
        protected SharpContextMenu()
        {
            LinkFilesDisabled = true;
        }

        public IEnumerable<string> SelectedItemPaths { get; private set; }

        // Link files (.lnk) get no menu from this extension unless it clears this.
        public bool LinkFilesDisabled { get; set; }

        protected abstract bool CanShowMenu();

        protected abstract ContextMenuStrip CreateMenu();

        public void Initialize(IEnumerable<string> selectedItemPaths)
        {
            SelectedItemPaths = selectedItemPaths.ToList();
        }

        // The menu to show for the selected paths, or null when the extension shows none.
        public ContextMenuStrip QueryContextMenu()
        {
            if (LinkFilesDisabled && SelectedItemPaths.Any(p => p.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase)))
                return null;

            return CanShowMenu() ? CreateMenu() : null;
        }
    }
}
