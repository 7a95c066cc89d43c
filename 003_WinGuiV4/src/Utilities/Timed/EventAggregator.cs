using System;

namespace WinGuiV4.Utilities.Timed
{
    /// <summary>
    /// Collects frequent events (Handle) and raises onChanged once they have been quiet for the given time (a task of Global.Scheduler).
    /// </summary>
    public class EventAggregator : ITimedTask
    {
        private readonly int quietMilliseconds;
        private readonly object sync = new object();
        private bool changed;
        private int lastHandled;

        public event Action onChanged;
        public event TaskChangedEventHandler RunRequest;
        public string Name { get; private set; }

        public EventAggregator(string name, int quietMilliseconds)
        {
            Name = name;
            this.quietMilliseconds = quietMilliseconds;
        }

        /// <summary>
        /// An event happened
        /// </summary>
        public void Handle()
        {
            lock (sync)
            {
                changed = true;
                lastHandled = Time.GetTime();
            }
            RunRequest?.Invoke(this);
        }

        [Obsolete("This method is obsolete. Only TaskScheduler.RunTasks should call this. Use next run changing methods instead.")]
        public int RunIfNeeded(int currentTime, out bool ran)
        {
            ran = false;
            lock (sync)
            {
                if (!changed)
                    return -1;
                int left = quietMilliseconds - (currentTime - lastHandled);
                if (left > 0)
                    return left;
                changed = false;
            }
            onChanged?.Invoke();
            ran = true;
            return -1;
        }
    }
}
