using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DotNetApiInterface;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// Base of the models of a signed-in user: runs their core work as guarded background tasks (DoTaskAsync)
    /// under the model's own stoppable provider (TaskGuard's), and can be destroyed: the provider stops, then the model is disposed.
    /// </summary>
    public abstract class DestroyableTaskGuard : TaskGuard, IDisposable
    {
        private readonly bool waitForTasksOnDestroy;
        private readonly HashSet<Task> runningTasks = new HashSet<Task>();
        private Task destroyTask;

        /// <param name="waitForTasksOnDestroy">DestroyAsync waits for the running tasks before it disposes the model (else it only stops them).</param>
        protected DestroyableTaskGuard(bool waitForTasksOnDestroy)
        {
            this.waitForTasksOnDestroy = waitForTasksOnDestroy;
        }

        /// <summary>The model's stoppable provider as the progress provider that the core calls take (they, and children made of it, stop with it).</summary>
        public new IProgressProvider GlobalCanRunProvider
        {
            get { return globalCanRunProvider as IProgressProvider; }
        }

        /// <summary>Runs the task guarded on the thread pool, then <paramref name="after"/> there (also when the task failed: the failure is logged).</summary>
        protected Task DoTaskAsync(Action task, Action after = null)
        {
            return track(Task.Run(() =>
            {
                Guard(task, e => { }, e => { });
                after?.Invoke();
            }));
        }

        /// <summary>Runs the function guarded on the thread pool and hands its result (default when it failed) to <paramref name="after"/>.</summary>
        protected Task<T> DoTaskAsync<T>(Func<T> task, Action<T> after = null)
        {
            return track(Task.Run(() =>
            {
                var result = Guard(task, e => default(T), e => default(T));
                after?.Invoke(result);
                return result;
            }));
        }

        private TTask track<TTask>(TTask task) where TTask : Task
        {
            lock (runningTasks)
                runningTasks.Add(task);
            task.ContinueWith(t =>
            {
                lock (runningTasks)
                    runningTasks.Remove(t);
            }, TaskContinuationOptions.ExecuteSynchronously);
            return task;
        }

        /// <summary>Stops the model's core work and disposes it (once; later calls get the same task).</summary>
        public virtual Task DestroyAsync()
        {
            lock (runningTasks)
            {
                if (destroyTask != null)
                    return destroyTask;
                globalCanRunProvider?.Stop();
                var running = runningTasks.ToArray();
                destroyTask = Task.Run(async () =>
                {
                    if (waitForTasksOnDestroy)
                    {
                        try
                        {
                            await Task.WhenAll(running);
                        }
                        catch (Exception)
                        {
                            // the guarded tasks logged their failures
                        }
                    }
                    Dispose();
                });
                return destroyTask;
            }
        }

        /// <summary>Called before the whole user session stops.</summary>
        public virtual void BeforeStopEverything()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
