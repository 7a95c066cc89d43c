/*
 * Runs callbacks under a shared gate so that shutdown can stop new work and then wait for running
 * work to finish. Each Guard call first asks the global can-run provider, then holds one semaphore
 * slot while the task runs. Any exception is logged with the calling method's name, then passed to
 * the optional handler or rethrown. BlockingStopTransactions stops the provider and then waits
 * until every slot is free again.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Threading;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;

namespace WinGuiV4
{
	public class TaskGuard
	{
		/// <summary>
		/// Upper bound on concurrent guarded tasks; all 10000 slots being free is how
		/// BlockingStopTransactions recognises that no guarded task is running.
		/// </summary>
		private const int maxSemaphoreCount = 10000;

		protected IStoppableCanRunProvider globalCanRunProvider;

		public IZenlavoApiFactory ZenlavoApiFactory { get; set; }
		public ICanRunProvider GlobalCanRunProvider { get { return globalCanRunProvider; } }

		private SemaphoreSlim guardSemaphore = new SemaphoreSlim (maxSemaphoreCount, maxSemaphoreCount);

		public TaskGuard ()
		{
			ZenlavoApiFactory = new CoreManagedWrapper.WZenlavoApiFactory ();
			globalCanRunProvider = ZenlavoApiFactory.CreateStoppableCanRunProvider ();
		}

		public bool BlockingStopTransactions (int timeoutMs)
		{
			// Stopping first makes later Guard calls return before taking a slot, so the free
			// count can only climb back toward the maximum.
			globalCanRunProvider.Stop ();
			int startTime = Time.GetTime ();

			while (true) {
				int remainingTime = timeoutMs - (Time.GetTime () - startTime);

				if (remainingTime <= 0) {
					App.Current.Global.Log (true, "Unable to wait for all transactions in guarded pool in " + timeoutMs + "[ms]", WinguiErrorCodes.LogoutError, LogSeverity.Error);
					return false;
				}

				if (guardSemaphore.CurrentCount == maxSemaphoreCount)
					break;

				// The handle is set while any slot is free, so this can return early; the loop
				// then re-checks the count and the time left.
				guardSemaphore.AvailableWaitHandle.WaitOne (remainingTime);
			}

			return true;
		}
		protected void Guard (System.Action task, System.Action<IGarrimexError> zenlavoExceptionHandler = null, System.Action<System.Exception> generalExceptionHandler = null, int skipMoreFrames = 0)
		{
			if (!GlobalCanRunProvider.CanRun ())
				return;

			try {
				guardSemaphore.Wait ();

				task ();
			} catch (IGarrimexError t) {
				try {
					// Frame 1 is the method that called Guard; the generic overload passes 1 so
					// the logged name skips past it to its own caller.
					var sf = new System.Diagnostics.StackFrame (1 + skipMoreFrames);
					App.Current.Global.Log(true, sf.GetMethod().Name + " threw core exception! "+t.ErrorCode, WinguiErrorCodes.CoreError, LogSeverity.Warning, t);
				} catch { }

				if (zenlavoExceptionHandler != null)
					zenlavoExceptionHandler (t);
				else
					throw;
			} catch (Exception e) {
				try {
					var sf = new System.Diagnostics.StackFrame (1 + skipMoreFrames);
					App.Current.Global.Log(true, sf.GetMethod().Name + " threw managed exception!", e, WinguiErrorCodes.CoreError, LogSeverity.Warning);
				} catch { }

				if (generalExceptionHandler != null)
					generalExceptionHandler (e);
				else
					throw;
			} finally {
				guardSemaphore.Release ();
			}
		}
		protected T Guard<T> (System.Func<T> task, System.Func<IGarrimexError, T> zenlavoExceptionHandler = null, System.Func<System.Exception, T> generalExceptionHandler = null)
		{
			// When the provider is stopped the caller gets default(T), such as null, false or
			// zero, and nothing is logged.
			T ret = default(T);
			if (!GlobalCanRunProvider.CanRun ())
				return ret;
			Guard (() => {
				ret = task ();
			}, zenlavoExceptionHandler == null ? null : new Action<IGarrimexError> (ite => {
				ret = zenlavoExceptionHandler (ite);
			}), generalExceptionHandler == null ? null : new Action<System.Exception> (e => {
				ret = generalExceptionHandler (e);
			}), 1);
			// An error code other than NoError, whether from the task or a handler, is logged with
			// the name of the method that called this overload.
			if (ret is GarrimexErrorCode && ((GarrimexErrorCode)(ret as System.Enum)) != GarrimexErrorCode.NoError) {
				try {
					var sf = new System.Diagnostics.StackFrame (1);
					App.Current.Global.Log(true, sf.GetMethod().Name + " returned: "+ret.ToString(), WinguiErrorCodes.CoreError, LogSeverity.Warning);
				} catch { }
			}
			return ret;
		}
	}
}
