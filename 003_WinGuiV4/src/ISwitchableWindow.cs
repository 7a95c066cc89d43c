namespace WinGuiV4
{
    using System.Windows;

    /// <summary>
    /// These windows can be switched between, and their reference be ovewritten in App.xaml.cs
    /// </summary>
    public interface ISwitchableWindow
    {
        /// <summary>
        /// State is passed as object so every switchable window shares one signature.
        /// </summary>
        void UtilizeState(object state);
    }
}
