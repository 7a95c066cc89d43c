using System;
using System.Threading.Tasks;
using DotNetApiInterface.Enums;

namespace WinGuiV4.Utilities.Timed
{
    /// <summary>
    /// A long action that Global.Scheduler starts on a worker (the scheduler does not wait for it): at once when runNow,
    /// else after the interval; again every interval when repeat. Tasks of the same name are one task
    /// (UserSpecificObjects.AddCustomUserTask takes a name once).
    /// </summary>
    public class TimedLongAction : ITimedTask
    {
        private readonly Func<Task> action;
        private readonly int intervalMilliseconds;
        private readonly bool repeat;
        private readonly object sync = new object();
        private int nextRun;
        private bool done;

        public event TaskChangedEventHandler RunRequest;
        public string Name { get; private set; }

        public TimedLongAction(Func<Task> action, int intervalMilliseconds, string name, bool runNow, bool repeat)
        {
            this.action = action;
            this.intervalMilliseconds = intervalMilliseconds;
            this.repeat = repeat;
            Name = name;
            nextRun = runNow ? Time.GetTime() : Time.GetTime() + intervalMilliseconds;
        }

        [Obsolete("This method is obsolete. Only TaskScheduler.RunTasks should call this. Use next run changing methods instead.")]
        public int RunIfNeeded(int currentTime, out bool ran)
        {
            ran = false;
            lock (sync)
            {
                if (done)
                    return -1;
                int left = nextRun - currentTime;
                if (left > 0)
                    return left;
                if (repeat)
                    nextRun = currentTime + intervalMilliseconds;
                else
                    done = true;
            }
            Task.Run(action).ContinueWith(t => logFailure(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
            ran = true;
            return repeat ? intervalMilliseconds : -1;
        }

        private void logFailure(Exception ex)
        {
            try
            {
                App.Current.Global.Log(true, "Timed action " + Name + " failed.", ex, WinguiErrorCodes.SchedulerError, LogSeverity.Error);
            }
            catch { }
        }

        public override bool Equals(object obj)
        {
            var other = obj as TimedLongAction;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
