using System;
using System.Windows;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Helpers that the share dialog and the encrypted links call in these forms.
    /// </summary>
    public static class ShareExtensionMethods
    {
        /// <summary>Shows the window as a dialog centred on its owner.</summary>
        public static bool? ShowDialogEx(this Window window, Window owner)
        {
            return window.ShowDialogEx(owner, true);
        }
    }
}
