/*
 * Dialog content contract, whose HostWindow property links the content back to its
 * IDialogHostWindow.
 */
using System;

namespace WinGuiV4.Utilities {
    public interface IDialogUserControl {
        IDialogHostWindow HostWindow { get; set; }
        void Close(bool blockingClose);
        bool CanClose();
        int IsTopAligned();
        event Action<bool> Closed;
    }
}
