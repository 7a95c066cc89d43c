/*
 * Wraps a native state record in a disposable managed object: the constructor copies a given
 * native record into fresh memory and registers the wrapper in a global unmanaged-object count. On
 * disposal it may save the creation stack trace, then hands off to forceDispose. The locked
 * subclass also lowers the global read-lock count when released.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Garrimex.Util;


using DotNetApiInterface;

namespace CoreManagedWrapper
{
	public partial class NativeStateObject : IDisposable
	{
		protected unsafe NativeStateData* nativeObject;
		protected long objNum;

		protected unsafe void AllocateNative(NativeStateData* createFrom)
		{
			// The same size must be passed to delete in the catch block, which frees this block if
			// building the copy throws.
			var raw = (NativeStateData*)Module1.@new(40u);
			NativeStateData* ptr;
			try {
				if (raw != null) {
					ptr = Module1.nmj(raw, createFrom);
				} else {
					ptr = null;
				}
			} catch (Exception) {
				Module1.delete((void*)raw, 40u);
				throw;
			}
			nativeObject = ptr;
		}

		public unsafe NativeStateObject(NativeStateData* createFrom)
		{
			nativeObject = null;
			objNum = 0;

			AllocateNative(createFrom);

			// Registration happens only after allocation, so a throw in AllocateNative leaves
			// nothing counted.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.ntb());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		public unsafe NativeStateData* GetNative()
		{
			var r = nativeObject;
			if (r == null) throw new NullReferenceException();
			return r;
		}

		private void doDispose()
		{
			if (Converters.ntb() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Creation))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		private void doDisposeExpensiveDebug()
		{
			if (Converters.ntb() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Creation))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				doDisposeExpensiveDebug();
			}
			else
			{
				doDispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal partial class LockedStateObject : NativeStateObject, ILockedObject<IConstSyncStateMap>
	{
		private IConstSharedOwner<IConstSyncStateMap> owner;

		public override void forceDispose()
		{
			// Lowers the read-lock count that GetReadLockCount reports, before the base release
			// runs.
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
}
