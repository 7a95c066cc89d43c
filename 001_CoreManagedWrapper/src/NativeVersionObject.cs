/*
 * Wraps a native version record the same way: copy it into fresh memory, count the wrapper
 * globally, and on dispose optionally save its creation stack trace before forceDispose runs.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using Garrimex.Util;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	public partial class NativeVersionObject : IDisposable
	{
		protected unsafe NativeVersionData* nativeObject;
		protected long objNum;

		protected unsafe void AllocateNative(NativeVersionData* createFrom)
		{
			var raw = (NativeVersionData*)Module1.@new(28u);
			NativeVersionData* ptr;
			try {
				if (raw != null) {
					ptr = Module1.nmp(raw, createFrom);
				} else {
					ptr = null;
				}
			} catch (Exception) {
				// Frees the raw block if building the copy throws, then rethrows; the size matches
				// the one passed to new.
				Module1.delete((void*)raw, 28u);
				throw;
			}
			nativeObject = ptr;
		}

		public unsafe NativeVersionObject(NativeVersionData* createFrom)
		{
			nativeObject = null;
			objNum = 0;

			AllocateNative(createFrom);

			// The returned number identifies this wrapper when its stack trace is saved during
			// disposal.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nta());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		public unsafe NativeVersionData* GetNative()
		{
			var r = nativeObject;
			// A null pointer, such as after a null allocation, throws here; callers can check
			// IsNull first.
			if (r == null) throw new NullReferenceException();
			return r;
		}

		private void doDispose()
		{
			if (Converters.nta() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Creation))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		private void doDisposeExpensiveDebug()
		{
			if (Converters.nta() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Creation))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches save the trace only when nta() is true and the shared setting has the
			// Creation flag.
			if (disposing)
			{
				doDisposeExpensiveDebug();
			}
			else
			{
				doDispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
