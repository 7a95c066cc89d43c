using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Runs its tasks one after the other on its own single-threaded-apartment thread.
    /// </summary>
    public class StaTaskScheduler : TaskScheduler
    {
        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();

        public StaTaskScheduler()
        {
            var thread = new Thread(() =>
            {
                foreach (var task in tasks.GetConsumingEnumerable())
                    TryExecuteTask(task);
            }) { IsBackground = true, Name = "STA task scheduler" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return tasks.ToArray();
        }

        /// <summary>Takes no more tasks and drops the waiting ones (shutdown).</summary>
        public void StopAndClear()
        {
            tasks.CompleteAdding();
            Task dropped;
            while (tasks.TryTake(out dropped))
            {
            }
        }
    }
}
