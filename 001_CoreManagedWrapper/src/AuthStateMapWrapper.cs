/*
 * Owns a heap-allocated native auth state-map owner built from a caller's object, with an object
 * number taken from Converters. Dispose and the finalizer both reach forceDispose. A stack trace
 * is saved first only when Converters.nsw() is true and saveStackTrace has the Find flag.
 */
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class AuthStateMapWrapper : IDisposable
	{
		protected unsafe NativeAuthStateMapOwner* nativeObject;
		protected long objNum;

		/// <summary>
		/// Allocates 40 bytes with Module1.@new and initializes them from createFrom through
		/// Module1.nit. If nit throws, the block is deleted with the same 40-byte size and the
		/// exception is rethrown. A null allocation leaves nativeObject null.
		/// </summary>
		protected unsafe void AllocateNative(NativeAuthStateMapOwner* createFrom)
		{
			var newObject = (NativeAuthStateMapOwner*)Module1.@new(40u);
			NativeAuthStateMapOwner* retVal;
			try
			{
				if (newObject != null)
				{
					retVal = Module1.nit(newObject, createFrom);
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

		public unsafe AuthStateMapWrapper(NativeAuthStateMapOwner* createFrom)
		{
			// Cleared before allocation, so a throwing AllocateNative leaves objNum at 0 and
			// nativeObject null.
			nativeObject = null;
			objNum = 0;
			AllocateNative(createFrom);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsw());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNativeNull()
		{
			return nativeObject == null;
		}

		public unsafe NativeAuthStateMapOwner* GetNative()
		{
			var tempRet1 = nativeObject;
			// Throws rather than handing out null; IsNativeNull checks without throwing.
			if (tempRet1 == null) throw new System.NullReferenceException();
			return tempRet1;
		}

		~AuthStateMapWrapper()
		{
			Dispose(false);
		}

		private void ReleaseFromFinalizer()
		{
			if (Converters.nsw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
				Converters.SaveStackTraceToFile(objNum);

			forceDispose();
		}

		private void ReleaseFromDispose()
		{
			if (Converters.nsw() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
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
			// Prevents the finalizer from releasing again after an explicit Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
