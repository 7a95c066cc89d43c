/*
 * Contract for a Windows Forms tray icon: callers set its context menu, submenu items, icon and
 * tooltip text, show balloon tips, and listen for clicks and for the menu opening or closing;
 * because it is IDisposable, its owner must dispose it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinGuiV4.Utilities {
    internal interface IZenlavoNotifyIcon : IDisposable {
        bool IsVisible { get; set; }
        /// <summary>
        /// The disposePrevious flag defaults to true when callers leave it out.
        /// </summary>
        void SetContextMenu(ContextMenu menu, bool disposePrevious = true);
        void SetItemsForMenuItem(MenuItem targetItem, MenuItem[] childItems);
        void ShowBalloonTip(string title, string text, int timeoutMs, BalloonIcon symbol);
        void DisposeMenuItemsOfMenuItem(MenuItem menuitem);
        string GetSystrayToolTipText();
        void ChangeIcon(Icon icon);
        void ChangeToolTipText(string newToolTipText, string errorText);
        event EventHandler ToolTipClicked;
        event EventHandler ContextMenuClosed;
        event EventHandler DoubleClick;
        event EventHandler LeftClick;
        event EventHandler BeforeContextMenuOpen;
    }
}
