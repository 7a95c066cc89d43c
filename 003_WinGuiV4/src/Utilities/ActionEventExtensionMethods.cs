using System;

namespace WinGuiV4.Utilities
{
    public static class ActionEventExtensionMethods
    {
        /// <summary>Handles the named Action&lt;bool&gt; event (a dialog's Closed) once, like ExtensionMethods.ListenOnce.</summary>
        public static void ListenOnceAction(this object source, string eventName, Action<bool> handler)
        {
            var eventInfo = source.GetType().GetEvent(eventName);
            Action<bool> once = null;
            once = param =>
            {
                eventInfo.RemoveEventHandler(source, once);
                handler(param);
            };
            eventInfo.AddEventHandler(source, once);
        }
    }
}
