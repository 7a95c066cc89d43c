/*
 * Holds one toast notification's text, icon type, display duration and integer Id in settable
 * properties that the constructor fills in.
 */
using System;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities
{
    public class ToastMessage
    {
        public string Message { get; set; }
        public MessageBoxIconTypes Type { get; set; }
        public TimeSpan Duration { get; set; }
        public int Id { get; set; }

        public ToastMessage(string message, MessageBoxIconTypes type, int id, TimeSpan duration)
        {
            Message = message;
            Type = type;
            Id = id;
            Duration = duration;
        }
    }
}
