/*
 * Owns a 28-byte native block that Module1.mpn fills from a bri source pointer, and registers it
 * with Converters. Dispose and the finalizer both call forceDispose. Each path first writes a
 * stack trace keyed by objNum when Converters.nrp() is true and saveStackTrace has the Disposes
 * flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
	public unsafe partial class MediumNativeHandle : IDisposable
	{
		protected bri* nativeObject;
		protected long objNum;

		protected void AllocateNativeCopy(bri* createFrom)
		{
			bri* ptr = (bri*)((void*)Module1.@new(28U));
			// flag remains false only when mpn throws. The finally block then frees the 28 bytes
			// and the exception propagates.
			bool flag = false;
			try
			{
				bri* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.mpn(ptr, createFrom);
					flag = true;
				}
				else
				{
					// A null allocation leaves nativeObject null, so IsNull is true and
					// GetNativePointer throws NullReferenceException.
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

		public MediumNativeHandle(bri* createFrom) : base()
		{
			this.nativeObject = null;
			this.objNum = 0L;
			this.AllocateNativeCopy(createFrom);
			// objNum takes the id returned here and passes it to SaveStackTraceToFile on release.
			this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nrp());
		}

		public bool IsNull()
		{
			return this.nativeObject == null;
		}

		public bri* GetNativePointer()
		{
			bri* result;
			if ((result = nativeObject) == null)
			{
				throw new NullReferenceException();
			}
			return result;
		}

		private void ReleaseOnFinalize()
		{
			if (Converters.nrp() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		private void ReleaseOnDispose()
		{
			if (Converters.nrp() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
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

		~MediumNativeHandle()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Keeps the finalizer from running forceDispose again after this explicit release.
			GC.SuppressFinalize(this);
		}
	}
}
