/*
 * Owns a heap-allocated native VersionSentinel built from a caller's object and numbered by
 * Converters. Dispose and the finalizer both reach forceDispose. A stack trace is saved first when
 * Converters.nsy() is true and saveStackTrace has the Find flag.
 */
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class VersionSentinelWrapper : IDisposable
	{
		protected unsafe NativeVersionSentinel* nativeObject;
		protected long objNum;

		/// <summary>
		/// Takes 28 bytes from Module1.@new and initializes them from createFrom through
		/// Module1.nlf. If nlf throws, the 28 bytes are deleted and the exception is rethrown. A
		/// null allocation leaves nativeObject null.
		/// </summary>
		protected unsafe void AllocateNative(NativeVersionSentinel* createFrom)
		{
			var newObject = (NativeVersionSentinel*)Module1.@new(28u);
			NativeVersionSentinel* retVal;
			try
			{
				if (newObject != null)
				{
					retVal = Module1.nlf(newObject, createFrom);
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

		public unsafe VersionSentinelWrapper(NativeVersionSentinel* createFrom)
		{
			// Cleared first so objNum stays 0 when AllocateNative throws.
			nativeObject = null;
			objNum = 0;
			AllocateNative(createFrom);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsy());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNativeNull()
		{
			return nativeObject == null;
		}

		public unsafe NativeVersionSentinel* GetNative()
		{
			var tempRet1 = nativeObject;
			// Throws rather than handing out null; IsNativeNull tests without throwing.
			if (tempRet1 == null) throw new System.NullReferenceException();
			return tempRet1;
		}

		~VersionSentinelWrapper()
		{
			Dispose(false);
		}

		private void ReleaseFromFinalizer()
		{
			if (Converters.nsy() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
				Converters.SaveStackTraceToFile(objNum);

			forceDispose();
		}

		private void ReleaseFromDispose()
		{
			if (Converters.nsy() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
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
			// Keeps the finalizer from releasing again after Dispose(true).
			GC.SuppressFinalize(this);
		}
	}
}
