/*
 * Owns a 28-byte native block that Module1.mpo fills from a brj source pointer, counted through
 * Converters. Dispose and the finalizer both release it through forceDispose. Each path first
 * saves a stack trace keyed by objNum when Converters.nrs() is true and the Disposes flag is set.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

namespace CoreManagedWrapper
{
	public unsafe partial class MediumUpdaterHandle : IDisposable
	{
		protected brj* nativeObject;
		protected long objNum;

		protected void AllocateNativeCopy(brj* createFrom)
		{
			brj* ptr = (brj*)((void*)Module1.@new(28U));
			// flag is false only when mpo throws. The finally block then deletes the 28 bytes and
			// lets the exception continue.
			bool flag = false;
			try
			{
				brj* ptr2;
				if (ptr != null)
				{
					ptr2 = Module1.mpo(ptr, createFrom);
					flag = true;
				}
				else
				{
					// A failed @new is not an error here. It just leaves nativeObject null, so
					// IsNull becomes true.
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

		public MediumUpdaterHandle(brj* createFrom) : base()
		{
			this.nativeObject = null;
			this.objNum = 0L;
			this.AllocateNativeCopy(createFrom);
			// The id from IncrementUnmanagedCount becomes objNum, the key used when saving stack
			// traces on release.
			this.objNum = Converters.IncrementUnmanagedCount(this, Converters.nrs());
		}

		public bool IsNull()
		{
			return this.nativeObject == null;
		}

		public brj* GetNativePointer()
		{
			brj* result;
			if ((result = nativeObject) == null)
			{
				throw new NullReferenceException();
			}
			return result;
		}

		private void ReleaseOnFinalize()
		{
			if (Converters.nrs() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
			{
				Converters.SaveStackTraceToFile((long)this.objNum);
			}
			this.forceDispose();
		}

		private void ReleaseOnDispose()
		{
			if (Converters.nrs() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes))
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

		~MediumUpdaterHandle()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Prevents Dispose(false) from repeating the release later on the finalizer thread.
			GC.SuppressFinalize(this);
		}
	}
}
