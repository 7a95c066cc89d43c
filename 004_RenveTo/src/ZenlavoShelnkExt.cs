/*
 * Gives shortcut files, registered through the lnkfile class, the same pipe-backed command menu.
 * Unlike the general handler, it decides whether to show the menu from the selection count alone
 * and checks for the process only while building the menu. It also applies the '|' label split on
 * every OS version, not just newer ones.
 */
using SharpShell.Attributes;
using SharpShell.SharpContextMenu;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RenveTo
{
    [ComVisible(true),
     COMServerAssociation(AssociationType.Class, "lnkfile")]
    public class ZenlavoShelnkExt : SharpContextMenu
    {
        public ZenlavoShelnkExt()
            : base()
        {
            // This turns on the base class's handling of link files; the handler needs it because
            // it is registered only for lnkfile.
            base.LinkFilesDisabled = false;
        }

        protected override bool CanShowMenu()
        {
            return base.SelectedItemPaths != null && base.SelectedItemPaths.Count() == 1;
        }

        protected override ContextMenuStrip CreateMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            // CanShowMenu here does not check for the process, so when none is running an empty
            // menu is returned at this point.
            if (!PipeCommunicationFactory.AnyZenlavoIsRunning())
                return menu;

            Dictionary<string, string> commandResult = null;

            PipeCommunicationFactory.CommunicateOnPipe((zenlavoShellProxy) =>
            {
                commandResult = zenlavoShellProxy.GetCommandsForPath(base.SelectedItemPaths.FirstOrDefault());
            });

            // Both a failed call (null) and an empty result end early with an empty menu.
            if (commandResult == null || commandResult.Count == 0)
                return menu;

            foreach (var listEntry in commandResult)
            {
                var item = new ToolStripMenuItem(listEntry.Key);

                try
                {
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        Image img = null;
                        try
                        {
                            img = Properties.Resources.tres_norm;
                        }
                        catch
                        { }

                        if (img != null)
                            item.Image = img;
                    }
                }
                catch
                {
                }

                // This is outside the OS check, so the key "Open|x" shows as "Open" on any
                // version.
                if (listEntry.Key.Contains('|'))
                    item = new ToolStripMenuItem(listEntry.Key.Split('|')[0]);

                menu.Items.Add(item);

                // Each click opens a new pipe connection and sends this entry's command for the
                // path selected at click time.
                item.Click += (sender, eventArgs) =>
                {
                    PipeCommunicationFactory.CommunicateOnPipe((pipe) =>
                    {
                        pipe.ExecuteCommandForPath(base.SelectedItemPaths.FirstOrDefault(), listEntry.Value);
                    });
                };
            }

            return menu;
        }
    }
}
