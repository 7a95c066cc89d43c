/*
 * Owns a 40-byte native block that Module1.mpb fills from a source brq pointer, and registers it
 * with Converters for counting. Dispose and the finalizer both release through forceDispose. Each
 * path first saves a stack trace under objNum when Converters.nrt() is true and saveStackTrace
 * includes Disposes.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
	public unsafe partial class LargeConstUpdaterHandle : IDisposable
	{
		protected brq* nativeObject;
		protected long objNum;

		protected void AllocateNativeCopy(brq* createFrom)
		{
			brq* ptr = (brq*)((void*)Module1.@new(40U));
			// If mpb throws, flag is still false, so the finally block frees the 40 bytes before
			// the exception leaves this method.
			bool flag = false;
			try
			{
				brq* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.mpb(ptr, createFrom);
					flag = true;
				}
				else
				{
					// A failed @new leaves nativeObject null. Callers must check IsNull, because
					// GetNativePointer then throws NullReferenceException.
					ptr2 = null;
					flag = true;
				}
				this.nativeObject = ptr2;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 40U);
				}
			}
		}

		public LargeConstUpdaterHandle(brq* createFrom) : base()
		{
			this.nativeObject = null;
			this.objNum = 0L;
			this.AllocateNativeCopy(createFrom);
			// objNum holds the id returned by the count registration and is what
			// SaveStackTraceToFile receives on release.
			this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nrt());
		}

		public bool IsNull()
		{
			return this.nativeObject == null;
		}

		public brq* GetNativePointer()
		{
			brq* result;
			if ((result = nativeObject) == null)
			{
				throw new NullReferenceException();
			}
			return result;
		}

		private void ReleaseOnFinalize()
		{
			if (Converters.nrt() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		private void ReleaseOnDispose()
		{
			if (Converters.nrt() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseOnDispose();
				return;
			}
			this.ReleaseOnFinalize();
		}

		~LargeConstUpdaterHandle()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Suppressing finalization stops Dispose(false) from running forceDispose a second
			// time.
			GC.SuppressFinalize(this);
		}
	}
}
