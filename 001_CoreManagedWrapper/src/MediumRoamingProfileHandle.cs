/*
 * Owns a 28-byte native block built by Module1.mpp from a brk source pointer and counted through
 * Converters.IncrementUnmanagedCount. Either release path, Dispose or finalizer, ends in
 * forceDispose. Each path first saves a stack trace for objNum when Converters.nrr() is true and
 * saveStackTrace includes Disposes.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
	public unsafe partial class MediumRoamingProfileHandle : IDisposable
	{
		protected brk* nativeObject;
		protected long objNum;

		protected void AllocateNativeCopy(brk* createFrom)
		{
			brk* ptr = (brk*)((void*)Module1.@new(28U));
			// Only an exception from mpp leaves flag false. The finally block then deletes the 28
			// bytes before the exception leaves.
			bool flag = false;
			try
			{
				brk* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.mpp(ptr, createFrom);
					flag = true;
				}
				else
				{
					// With no memory from @new, nativeObject is null and every GetNativePointer
					// call throws.
					ptr2 = null;
					flag = true;
				}
				this.nativeObject = ptr2;
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*)ptr, 28U);
				}
			}
		}

		public MediumRoamingProfileHandle(brk* createFrom) : base()
		{
			this.nativeObject = null;
			this.objNum = 0L;
			this.AllocateNativeCopy(createFrom);
			// If AllocateNativeCopy throws, this registration never runs and objNum stays 0.
			this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nrr());
		}

		public bool IsNull()
		{
			return this.nativeObject == null;
		}

		public brk* GetNativePointer()
		{
			brk* result;
			if ((result = nativeObject) == null)
			{
				throw new NullReferenceException();
			}
			return result;
		}

		private void ReleaseOnFinalize()
		{
			if (Converters.nrr() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		private void ReleaseOnDispose()
		{
			if (Converters.nrr() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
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

		~MediumRoamingProfileHandle()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses the finalizer so the block is not released a second time.
			GC.SuppressFinalize(this);
		}
	}
}
