using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WinGuiV4.View.Controls
{
    /// <summary>
    /// A link in the what's-new window: a text drawn as a link whose Tag holds the address
    /// (a web address or "OutlookInstall") that GenericWhatsNewWindow follows on MouseLeftButtonDown.
    /// </summary>
    public class ZenlavoHyperlink : TextBlock
    {
        public ZenlavoHyperlink()
        {
            this.Cursor = Cursors.Hand;
            this.TextDecorations = System.Windows.TextDecorations.Underline;
        }
    }
}
