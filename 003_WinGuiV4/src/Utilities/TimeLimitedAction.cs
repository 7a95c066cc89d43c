using System;
using System.Threading.Tasks;

namespace WinGuiV4.Utilities
{
    public static class TimeLimitedAction
    {
        /// <summary>
        /// Runs the action on a worker and waits for it at most <paramref name="limit"/>. Throws TimeoutException when it is still running then; passes on its exception.
        /// </summary>
        public static void RunTimeLimitedAction(Action action, TimeSpan limit)
        {
            var task = Task.Factory.StartNew(action, TaskCreationOptions.LongRunning);
            try
            {
                if (!task.Wait(limit))
                    throw new TimeoutException("The action did not finish in " + limit + ".");
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs the function like <see cref="RunTimeLimitedAction(Action, TimeSpan)"/> and returns its result.
        /// </summary>
        public static T RunTimeLimitedAction<T>(Func<T> func, TimeSpan limit)
        {
            T result = default(T);
            RunTimeLimitedAction(() => { result = func(); }, limit);
            return result;
        }
    }
}
