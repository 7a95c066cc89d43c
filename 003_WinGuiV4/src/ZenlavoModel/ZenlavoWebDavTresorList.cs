/*
 * Root WebDAV collection listing one child collection per tresor of the current user, skipping
 * null models. Each child starts at relative path "" with ItemPath "/" plus the display name. The
 * list is taken once at construction, so tresors added later do not appear.
 */
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using WebDAVSharp.Server.Stores;
using WebDAVSharp.Server.Exceptions;
using WebDAVSharp.Server;
using System.ComponentModel;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using DotNetApiInterface;

namespace WinGuiV4.ZenlavoModel
{
    public class ZenlavoWebDavTresorList : ZenlavoWebDavCollection
    {
        public ZenlavoWebDavTresorList(ZenlavoWebDavStore store)
        {
            // Store must be set first because the next line reads the user's tresors through it.
            this.Store = store;

            Dictionary<IRuntimeId, TresorModel> dict = Store.CurrentUser.TresorHolder.TresorDict;
            foreach (var kvp in dict.Where(x => x.Value != null))
            {
                this.Items.Add(new ZenlavoWebDavCollection 
                                {
                                    Store = this.Store,
                                    TresorId = kvp.Key,
                                    RelPath = "",
                                    Name = kvp.Value.DisplayName,
                                    ItemPath = "/" + kvp.Value.DisplayName
                                });
            }
        }
    }
}
