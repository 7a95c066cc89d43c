/*
 * Contract for a scheduled task: according to its Obsolete message, only TaskScheduler.RunTasks
 * should call RunIfNeeded, and RunRequest passes the task itself as its only argument.
 */
using System;
using System.Runtime.CompilerServices;

namespace WinGuiV4.Utilities.Timed {
    public interface ITimedTask {
        [Obsolete("This method is obsolete. Only TaskScheduler.RunTasks should call this. Use next run changing methods instead.")]
        int RunIfNeeded(int currentTime, out bool ran);
        event TaskChangedEventHandler RunRequest;
        string Name { get; }
    }

    public delegate void TaskChangedEventHandler(ITimedTask t);
}
