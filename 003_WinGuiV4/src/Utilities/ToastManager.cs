using System;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Short confirmations and warnings of finished actions ("Folder created", "Link copied"): shown as tray balloon tips.
    /// </summary>
    public class ToastManager : IToastManager
    {
        public static IToastManager Instance { get; } = new ToastManager();

        public void ShowToastNotification(string toastMessage, MessageBoxIconTypes type = MessageBoxIconTypes.Success)
        {
            show(toastMessage, type);
        }

        public void ShowToastNotification(string toastMessage, MessageBoxIconTypes type, TimeSpan duration)
        {
            show(toastMessage, type);
        }

        private static void show(string toastMessage, MessageBoxIconTypes type)
        {
            if (type == MessageBoxIconTypes.Success || type == MessageBoxIconTypes.None)
                NotifyIconManager.Instance.ShowBalloonTip("Zenlavo", toastMessage);
            else
                NotifyIconManager.Instance.ShowBalloonWarning("Zenlavo", toastMessage);
        }
    }
}
