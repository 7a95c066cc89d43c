/*
 * Owns a 40-byte native block filled by Module1.mpc from a brl source pointer and registered with
 * Converters for counting. Dispose and the finalizer converge on forceDispose. Each path first
 * saves a stack trace under objNum when Converters.nrq() is true and saveStackTrace has Disposes.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
	public unsafe partial class LargeStateRecordHandle : IDisposable
	{
		protected brl* nativeObject;
		protected long objNum;

		protected void AllocateNativeCopy(brl* createFrom)
		{
			brl* ptr = (brl*)((void*)Module1.@new(40U));
			// Stays false only if mpc throws. The finally block then returns the 40 bytes, so a
			// failed fill leaks nothing.
			bool flag = false;
			try
			{
				brl* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.mpc(ptr, createFrom);
					flag = true;
				}
				else
				{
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

		public LargeStateRecordHandle(brl* createFrom) : base()
		{
			this.nativeObject = null;
			this.objNum = 0L;
			this.AllocateNativeCopy(createFrom);
			// Registration runs after the copy, so objNum is nonzero only for a handle whose
			// construction reached this line.
			this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nrq());
		}

		public bool IsNull()
		{
			return this.nativeObject == null;
		}

		public brl* GetNativePointer()
		{
			brl* result;
			// A null nativeObject, from a failed @new, makes this throw NullReferenceException
			// instead of returning null.
			if ((result = nativeObject) == null)
			{
				throw new NullReferenceException();
			}
			return result;
		}

		private void ReleaseOnFinalize()
		{
			if (Converters.nrq() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		private void ReleaseOnDispose()
		{
			if (Converters.nrq() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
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

		~LargeStateRecordHandle()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Only the explicit path suppresses finalization, so a handle never disposed is
			// released by the finalizer.
			GC.SuppressFinalize(this);
		}
	}
}
