using System;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The controller as the write lock of its shared owner hands it out: WController works on the
	/// locked native controller that ControllerWriteLock holds.
	/// </summary>
	internal class WControllerBase : NativeControllerHandle
	{
		public unsafe WControllerBase(Garrimex.Util.NativeControllerLock* p) : base(p)
		{
		}
	}

	/// <summary>
	/// The tresor as the write lock of its shared owner hands it out: WTresor works on the locked
	/// native tresor that WriteLockedTresor holds.
	/// </summary>
	internal class WTresorBase : NativeWriteLockBase
	{
		public unsafe WTresorBase(Garrimex.Util.Lock* p) : base(p)
		{
		}
	}

	/// <summary>Disposable base of WLocalProfile (its event holder is released in Dispose).</summary>
	internal class WLocalProfileBase : IDisposable
	{
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>Disposable base of WMessageHandler (its event holder is released in Dispose).</summary>
	internal class WMessageHandlerBase : IDisposable
	{
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>Disposable base of WRegistrationHandler (its event holder is released in Dispose).</summary>
	internal class WRegistrationHandlerBase : IDisposable
	{
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
