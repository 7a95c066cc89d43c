/*
 * Lists three directions a popup arrow can take: left, bottom or top.
 */
namespace WinGuiV4.Controls
{
    using System.Windows;

    public enum PopupArrowDirection
    {
        Left,
        Bottom,
        Top
    }
}
