using System;
using System.Threading.Tasks;
using DotNetApiInterface.Enums;

namespace WinGuiV4.Utilities
{
    public static class AsyncExtension
    {
        /// <summary>
        /// Runs a long process on its own worker; then onSuccess, or onFail when the process threw (the exception is logged).
        /// </summary>
        public static Task CallALongRunningProcess(Action process, Action onSuccess = null, Action onFail = null)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    process();
                }
                catch (Exception ex)
                {
                    logFailure(ex);
                    onFail?.Invoke();
                    return;
                }
                onSuccess?.Invoke();
            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Runs a long process on its own worker and hands its result to onSuccess; onFail when the process threw (the exception is logged).
        /// The task gives the result (the type's default after a failure).
        /// </summary>
        public static Task<T> CallALongRunningProcess<T>(Func<T> process, Action<T> onSuccess = null, Action onFail = null)
        {
            return Task.Factory.StartNew(() =>
            {
                T result;
                try
                {
                    result = process();
                }
                catch (Exception ex)
                {
                    logFailure(ex);
                    onFail?.Invoke();
                    return default(T);
                }
                onSuccess?.Invoke(result);
                return result;
            }, TaskCreationOptions.LongRunning);
        }

        private static void logFailure(Exception ex)
        {
            try
            {
                App.Current.Global.Log(true, "A long running process failed.", ex, WinguiErrorCodes.AsyncError, LogSeverity.Error);
            }
            catch { }
        }
    }
}
