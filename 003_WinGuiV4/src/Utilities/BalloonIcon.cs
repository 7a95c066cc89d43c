/*
 * Icon choices for a balloon notification; Info is the zero default and None comes last.
 */
namespace WinGuiV4.Utilities
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using GuiModel;
    using SmartFormat;
    using System.Windows;
    using ZenlavoModel;
    using ViewModel;

    internal enum BalloonIcon
    {
        Info,
        Warning,
        Error,
        None
    }
}
