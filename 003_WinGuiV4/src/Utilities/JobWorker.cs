using System;
using System.Collections.Generic;
using System.Threading;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Runs the requested jobs one after the other on a background thread (the latest request first).
    /// </summary>
    public class JobWorker : IDisposable
    {
        private readonly Stack<Action> jobs = new Stack<Action>();
        private readonly AutoResetEvent wake = new AutoResetEvent(false);
        private volatile bool disposed;

        public JobWorker(string name)
        {
            var thread = new Thread(run) { IsBackground = true, Name = name };
            thread.Start();
        }

        public void RequestDoJob(Action job)
        {
            if (disposed || job == null)
                return;
            lock (jobs)
                jobs.Push(job);
            wake.Set();
        }

        private void run()
        {
            while (!disposed)
            {
                Action job = null;
                lock (jobs)
                {
                    if (jobs.Count > 0)
                        job = jobs.Pop();
                }
                if (job == null)
                {
                    wake.WaitOne();
                    continue;
                }
                try
                {
                    job();
                }
                catch (Exception ex)
                {
                    try
                    {
                        App.Current.Global.Log(true, "Job of worker " + Thread.CurrentThread.Name + " failed.", ex, WinguiErrorCodes.CloudBrowserError, DotNetApiInterface.Enums.LogSeverity.Error);
                    }
                    catch { }
                }
            }
        }

        public void Dispose()
        {
            disposed = true;
            lock (jobs)
                jobs.Clear();
            wake.Set();
        }
    }
}
