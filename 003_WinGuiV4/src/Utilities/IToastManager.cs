/*
 * Toast entry points; the shorter overload defaults type to Success, and C# compiles that default
 * into each call site.
 */
using System;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities {
    public interface IToastManager {
        void ShowToastNotification(string toastMessage, MessageBoxIconTypes type = MessageBoxIconTypes.Success);
        void ShowToastNotification(string toastMessage, MessageBoxIconTypes type, TimeSpan duration);
    }
}
