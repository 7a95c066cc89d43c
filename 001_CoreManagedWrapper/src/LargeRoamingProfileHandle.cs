/*
 * Owns a 40-byte native block built by Module1.mpe from a brn source pointer and counted through
 * Converters.IncrementUnmanagedCount. Release goes through forceDispose from both Dispose and the
 * finalizer. Each path first records a stack trace for objNum when Converters.nrw() is true and
 * the Disposes flag is set.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
	public unsafe partial class LargeRoamingProfileHandle : IDisposable
	{
		protected brn* nativeObject;
		protected long objNum;

		protected void AllocateNativeCopy(brn* createFrom)
		{
			brn* ptr = (brn*)((void*)Module1.@new(40U));
			// flag is false only when mpe throws. In that case the finally block deletes the raw
			// 40 bytes and the exception propagates.
			bool flag = false;
			try
			{
				brn* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.mpe(ptr, createFrom);
					flag = true;
				}
				else
				{
					// A null allocation is stored as a null nativeObject instead of throwing, so
					// IsNull turns true.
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

		public LargeRoamingProfileHandle(brn* createFrom) : base()
		{
			this.nativeObject = null;
			this.objNum = 0L;
			this.AllocateNativeCopy(createFrom);
			// If AllocateNativeCopy throws, this line is skipped and objNum keeps its 0.
			this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nrw());
		}

		public bool IsNull()
		{
			return this.nativeObject == null;
		}

		public brn* GetNativePointer()
		{
			brn* result;
			if ((result = nativeObject) == null)
			{
				throw new NullReferenceException();
			}
			return result;
		}

		private void ReleaseOnFinalize()
		{
			if (Converters.nrw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		private void ReleaseOnDispose()
		{
			if (Converters.nrw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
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

		~LargeRoamingProfileHandle()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Prevents the finalizer from releasing the block again after Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
