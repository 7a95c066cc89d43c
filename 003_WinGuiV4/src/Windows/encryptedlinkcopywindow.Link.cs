using System;

namespace WinGuiV4.Windows
{
    public partial class EncryptedLinkCopyWindow
    {
        /// <summary>Shows the link (LinkText is set after the window is made) once the window has its handle.</summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            linkBox.Text = LinkText ?? "";
        }
    }
}
