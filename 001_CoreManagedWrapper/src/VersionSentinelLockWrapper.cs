/*
 * Owns a heap-allocated native version-sentinel lock built from a caller's object and numbered
 * through Converters. Dispose and the finalizer both end in forceDispose. A stack trace is saved
 * first only when Converters.nsz() is true and saveStackTrace has the Find flag.
 */
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class VersionSentinelLockWrapper : IDisposable
	{
		protected unsafe NativeVersionSentinelLock* nativeObject;
		protected long objNum;

		/// <summary>
		/// Allocates 40 bytes with Module1.@new and initializes them from createFrom via
		/// Module1.nky. If nky throws, those 40 bytes are deleted and the exception is rethrown. A
		/// null allocation leaves nativeObject null.
		/// </summary>
		protected unsafe void AllocateNative(NativeVersionSentinelLock* createFrom)
		{
			var newObject = (NativeVersionSentinelLock*)Module1.@new(40u);
			NativeVersionSentinelLock* retVal;
			try
			{
				if (newObject != null)
				{
					retVal = Module1.nky(newObject, createFrom);
				}
				else
				{
					retVal = null;
				}
			}
			catch
			{
				Module1.delete(newObject, 40u);
				throw;
			}

			nativeObject = retVal;
		}

		public unsafe VersionSentinelLockWrapper(NativeVersionSentinelLock* createFrom)
		{
			// Reset before allocating, so a throwing AllocateNative leaves objNum at 0 and
			// nativeObject null.
			nativeObject = null;
			objNum = 0;
			AllocateNative(createFrom);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsz());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNativeNull()
		{
			return nativeObject == null;
		}

		public unsafe NativeVersionSentinelLock* GetNative()
		{
			var tempRet1 = nativeObject;
			// Throws instead of returning null; use IsNativeNull to test without an exception.
			if (tempRet1 == null) throw new System.NullReferenceException();
			return tempRet1;
		}

		~VersionSentinelLockWrapper()
		{
			Dispose(false);
		}

		private void ReleaseFromFinalizer()
		{
			if (Converters.nsz() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
				Converters.SaveStackTraceToFile(objNum);

			forceDispose();
		}

		private void ReleaseFromDispose()
		{
			if (Converters.nsz() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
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
			// Suppressing finalization stops a second release by the finalizer after an explicit
			// Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
