/*
 * Toast display contract: ShowToast returns a bool, and hiding a toast is awaited by its integer
 * id.
 */
using System;
using System.Threading.Tasks;

namespace WinGuiV4.Utilities {
    public interface IToastHandler {
        bool ShowToast(ToastMessage message);
        Task HideToast(int id);
        void KillAllToasts();
        event Action ToastClicked;
        IEventDispatcher TheDispatcher { get; }
    }
}
