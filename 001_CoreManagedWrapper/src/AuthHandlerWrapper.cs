/*
 * Owns a heap-allocated native auth handler map built from a caller's object, with an object
 * number returned by Converters. Dispose and the finalizer both end in forceDispose. A stack trace
 * is saved first only when Converters.nsv() is true and saveStackTrace has the Find flag.
 */
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class AuthHandlerWrapper : IDisposable
	{
		protected unsafe NativeAuthHandlerMap* nativeObject;
		protected long objNum;

		/// <summary>
		/// Takes 28 bytes from Module1.@new and initializes them from createFrom through
		/// Module1.nji. If nji throws, the block is deleted with the same size and the exception is
		/// rethrown. A null allocation leaves nativeObject null.
		/// </summary>
		protected unsafe void AllocateNative(NativeAuthHandlerMap* createFrom)
		{
			var newObject = (NativeAuthHandlerMap*)Module1.@new(28u);
			NativeAuthHandlerMap* retVal;
			try
			{
				if (newObject != null)
				{
					retVal = Module1.nji(newObject, createFrom);
				}
				else
				{
					retVal = null;
				}
			}
			catch
			{
				Module1.delete(newObject, 28u);
				throw;
			}

			nativeObject = retVal;
		}

		public unsafe AuthHandlerWrapper(NativeAuthHandlerMap* createFrom)
		{
			// Resetting first leaves objNum at 0 if AllocateNative throws before registration.
			nativeObject = null;
			objNum = 0;
			AllocateNative(createFrom);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsv());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNativeNull()
		{
			return nativeObject == null;
		}

		public unsafe NativeAuthHandlerMap* GetNative()
		{
			var tempRet1 = nativeObject;
			// IsNativeNull gives the same check without throwing.
			if (tempRet1 == null) throw new System.NullReferenceException();
			return tempRet1;
		}

		~AuthHandlerWrapper()
		{
			Dispose(false);
		}

		private void ReleaseFromFinalizer()
		{
			if (Converters.nsv() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
				Converters.SaveStackTraceToFile(objNum);

			forceDispose();
		}

		private void ReleaseFromDispose()
		{
			if (Converters.nsv() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
				Converters.SaveStackTraceToFile(objNum);

			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(
			[MarshalAs(UnmanagedType.U1)] bool dispose)
		{
			if (dispose)
				ReleaseFromDispose();
			else
				ReleaseFromFinalizer();
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from repeating the release that Dispose(true) already performed.
			GC.SuppressFinalize(this);
		}
	}
}
