/*
 * Abstraction for running delegates through a dispatcher; BeginInvoke takes a priority that
 * defaults to DispatcherPriority.Normal when omitted.
 */
using System;
using System.Windows.Threading;

namespace WinGuiV4.Utilities {
    public interface IEventDispatcher {
        void Invoke(Delegate toInvoke, params object[] args);
        void Invoke(Delegate toInvoke);
        void BeginInvoke(Delegate toInvoke, DispatcherPriority priority = DispatcherPriority.Normal);
    }
}
