using System;
using System.Collections.Generic;
using System.Threading;
using DotNetApiInterface.Enums;

namespace WinGuiV4.Utilities.Timed
{
    /// <summary>
    /// Runs the registered timed tasks (Global.Scheduler) on one background thread: each task tells how long until it wants to run again.
    /// </summary>
    public class TaskScheduler : IDisposable
    {
        private readonly List<ITimedTask> tasks = new List<ITimedTask>();
        private readonly AutoResetEvent wake = new AutoResetEvent(false);
        private volatile bool stopped;

        public TaskScheduler()
        {
            var thread = new Thread(RunTasks) { IsBackground = true, Name = "Timed task scheduler" };
            thread.Start();
        }

        public bool TryAddTask(ITimedTask task)
        {
            lock (tasks)
            {
                if (stopped || task == null || tasks.Contains(task))
                    return false;
                tasks.Add(task);
            }
            task.RunRequest += OnRunRequest;
            wake.Set();
            return true;
        }

        public bool TryRemoveTask(ITimedTask task)
        {
            lock (tasks)
            {
                if (!tasks.Remove(task))
                    return false;
            }
            task.RunRequest -= OnRunRequest;
            return true;
        }

        private void OnRunRequest(ITimedTask t)
        {
            wake.Set();
        }

        private void RunTasks()
        {
            while (!stopped)
            {
                int wait = Timeout.Infinite;
                ITimedTask[] current;
                lock (tasks)
                    current = tasks.ToArray();

                foreach (var task in current)
                {
                    try
                    {
                        bool ran;
#pragma warning disable CS0618 // the scheduler is the one caller RunIfNeeded is meant for
                        int next = task.RunIfNeeded(Time.GetTime(), out ran);
#pragma warning restore CS0618
                        if (next >= 0 && (wait == Timeout.Infinite || next < wait))
                            wait = next;
                    }
                    catch (Exception ex)
                    {
                        logFailure(task, ex);
                    }
                }
                wake.WaitOne(wait);
            }
        }

        private static void logFailure(ITimedTask task, Exception ex)
        {
            try
            {
                App.Current.Global.Log(true, "Timed task " + task.Name + " failed.", ex, WinguiErrorCodes.SchedulerError, LogSeverity.Error);
            }
            catch { }
        }

        public void Dispose()
        {
            stopped = true;
            wake.Set();
        }
    }
}
