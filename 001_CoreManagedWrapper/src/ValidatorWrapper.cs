/*
 * Owns a heap-allocated native validator built from a caller's object and registers it with
 * Converters under an object number. Unlike a plain null check, IsNativeNull also asks
 * Module1.niz, and GetNative relies on that test. Dispose and the finalizer both end in
 * forceDispose.
 */
namespace CoreManagedWrapper
{
	using System;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class ValidatorWrapper : IDisposable
	{
		protected unsafe NativeValidator* nativeObject;
		protected long objNum;

		/// <summary>
		/// Takes 8 bytes from Module1.@new and initializes them from createFrom with Module1.nhb.
		/// If nhb throws, the 8 bytes are deleted and the exception is rethrown. A null allocation
		/// leaves nativeObject null.
		/// </summary>
		protected unsafe void AllocateNative(NativeValidator* createFrom)
		{
			var newObject = (NativeValidator*)Module1.@new(8u);
			NativeValidator* retVal;
			try
			{
				if (newObject != null)
				{
					retVal = Module1.nhb(newObject, createFrom);
				}
				else
				{
					retVal = null;
				}
			}
			catch
			{
				Module1.delete(newObject, 8u);
				throw;
			}

			nativeObject = retVal;
		}

		public unsafe ValidatorWrapper(NativeValidator* createFrom)
		{
			nativeObject = null;
			// Reset first, so objNum is 0 if AllocateNative throws.
			objNum = 0;
			AllocateNative(createFrom);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsu());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNativeNull()
		{
			// Also reports null when Module1.niz returns true for the object cast to
			// NativeValidatorBase* with 0 as its second argument, so a non-null pointer can still
			// count as null.
			return nativeObject == null || Module1.niz((NativeValidatorBase*)nativeObject, 0);
		}

		public unsafe NativeValidator* GetNative()
		{
			// Throws in both cases IsNativeNull covers: a null pointer, or niz returning true.
			if (IsNativeNull()) throw new System.NullReferenceException();
			return nativeObject;
		}

		~ValidatorWrapper()
		{
			Dispose(false);
		}

		private void ReleaseFromFinalizer()
		{
			if (Converters.nsu() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
				Converters.SaveStackTraceToFile(objNum);

			forceDispose();
		}

		private void ReleaseFromDispose()
		{
			if (Converters.nsu() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Find))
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
			// Keeps the finalizer from running a second release after Dispose(true).
			GC.SuppressFinalize(this);
		}
	}
}
