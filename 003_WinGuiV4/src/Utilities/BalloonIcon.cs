namespace WinGuiV4.Utilities
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using GuiModel;
    using Resources;
    using SmartFormat;
    using System.Windows;
    using ZenlavoModel;
    using ZenlavoPopup;
    using ViewModel;

    internal enum BalloonIcon
    {
        Info,
        Warning,
        Error,
        None
    }
}
