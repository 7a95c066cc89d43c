using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// The tray icon, backed by the WinForms NotifyIcon.
    /// </summary>
    internal class ZenlavoNotifyIcon : IZenlavoNotifyIcon
    {
        // the tooltip text of a NotifyIcon may have at most 63 characters
        private const int MaxToolTipLength = 63;

        private readonly NotifyIcon notifyIcon;

        public event EventHandler ToolTipClicked;
        public event EventHandler ContextMenuClosed;
        public event EventHandler DoubleClick;
        public event EventHandler LeftClick;
        public event EventHandler BeforeContextMenuOpen;

        public ZenlavoNotifyIcon(Icon icon, string toolTipText)
        {
            notifyIcon = new NotifyIcon { Icon = icon, Text = cut(toolTipText) };
            notifyIcon.BalloonTipClicked += (sender, e) => ToolTipClicked?.Invoke(this, e);
            notifyIcon.DoubleClick += (sender, e) => DoubleClick?.Invoke(this, e);
            notifyIcon.MouseClick += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                    LeftClick?.Invoke(this, e);
            };
        }

        public bool IsVisible
        {
            get { return notifyIcon.Visible; }
            set { notifyIcon.Visible = value; }
        }

        public void SetContextMenu(ContextMenu menu, bool disposePrevious = true)
        {
            var previous = notifyIcon.ContextMenu;
            if (menu != null)
            {
                menu.Popup += (sender, e) => BeforeContextMenuOpen?.Invoke(this, e);
                menu.Collapse += (sender, e) => ContextMenuClosed?.Invoke(this, e);
            }
            notifyIcon.ContextMenu = menu;
            if (disposePrevious && previous != null && previous != menu)
                previous.Dispose();
        }

        public void SetItemsForMenuItem(MenuItem targetItem, MenuItem[] childItems)
        {
            targetItem.MenuItems.Clear();
            targetItem.MenuItems.AddRange(childItems);
        }

        public void DisposeMenuItemsOfMenuItem(MenuItem menuitem)
        {
            var children = new MenuItem[menuitem.MenuItems.Count];
            menuitem.MenuItems.CopyTo(children, 0);
            menuitem.MenuItems.Clear();
            foreach (var child in children)
                child.Dispose();
        }

        public void ShowBalloonTip(string title, string text, int timeoutMs, BalloonIcon symbol)
        {
            ToolTipIcon icon;
            switch (symbol)
            {
                case BalloonIcon.Info: icon = ToolTipIcon.Info; break;
                case BalloonIcon.Warning: icon = ToolTipIcon.Warning; break;
                case BalloonIcon.Error: icon = ToolTipIcon.Error; break;
                default: icon = ToolTipIcon.None; break;
            }
            notifyIcon.ShowBalloonTip(timeoutMs, title, text, icon);
        }

        public string GetSystrayToolTipText()
        {
            return notifyIcon.Text;
        }

        public void ChangeIcon(Icon icon)
        {
            notifyIcon.Icon = icon;
        }

        /// <summary>The tooltip: the text, and below it the error when there is one.</summary>
        public void ChangeToolTipText(string newToolTipText, string errorText)
        {
            notifyIcon.Text = cut(string.IsNullOrEmpty(errorText) ? newToolTipText : newToolTipText + "\n" + errorText);
        }

        private static string cut(string text)
        {
            text = text ?? "";
            return text.Length > MaxToolTipLength ? text.Substring(0, MaxToolTipLength) : text;
        }

        public void Dispose()
        {
            notifyIcon.Visible = false;
            notifyIcon.ContextMenu?.Dispose();
            notifyIcon.Dispose();
        }
    }
}
