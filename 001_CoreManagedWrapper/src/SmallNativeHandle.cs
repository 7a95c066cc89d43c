/*
 * Owns an 8-byte native block that Module1.ncz fills from a brh source pointer. The handle is
 * counted through Converters and released via forceDispose from Dispose or the finalizer. Each
 * path first saves a stack trace keyed by objNum when Converters.nrn() is true and saveStackTrace
 * includes Disposes.
 */
using Garrimex.Util;
using DotNetApiInterface;
using System;
using System.Runtime.ExceptionServices;
using System.Security;

namespace CoreManagedWrapper
{
	public unsafe partial class SmallNativeHandle : IDisposable
	{
		protected Garrimex.Util.brh* nativeObject;
		protected long objNum;
		public bool IsNull()
		{
			bool p;
			{
				Garrimex.Util.brh* t = nativeObject;
				// The handle also counts as null when Module1.mpj, given the pointer as a bsb and
				// 0, returns true. GetNativePointer uses this same test.
				if (t == null || Module1.mpj((Garrimex.Util.bsb*)t, 0))
				{
					p = true;
				}
				else
				{
					p = false;
				}
			}
			return p;
		}
		public Garrimex.Util.brh* GetNativePointer()
		{
			if (IsNull()) {
				throw new NullReferenceException();
			}
			return nativeObject;
		}
		private void ReleaseOnFinalize()
		{
			if (Converters.nrn() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		private void ReleaseOnDispose()
		{
			if (Converters.nrn() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposes)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseOnDispose();
			}
			else
			{
				ReleaseOnFinalize();
			}
		}
		~SmallNativeHandle()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from releasing again after this explicit Dispose.
			System.GC.SuppressFinalize(this);
		}
		protected void AllocateNativeCopy(Garrimex.Util.brh* createFrom)
		{
			Garrimex.Util.brh* p = (Garrimex.Util.brh*)Module1.@new(8u);
			bool @as = false;
			Garrimex.Util.brh* t;
			try {
				if (p != null) {
					t = Module1.ncz(p, createFrom);
					@as = true;
				} else {
					t = null;
					@as = true;
				}
			} finally {
				// @as is false only when ncz throws. The 8 bytes are then deleted and the
				// exception leaves before nativeObject is assigned.
				if (!@as) {
					Module1.delete((void*)p, 8u);
				}
			}
			nativeObject = t;
		}
		public SmallNativeHandle(Garrimex.Util.brh* createFrom) : base()
		{
			nativeObject = null;
			objNum = 0L;
			AllocateNativeCopy(createFrom);
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nrn());
		}
	}
}
