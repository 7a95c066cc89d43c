/*
 * Exposes a login-state event backed by one callback object. Disposal releases the base first and
 * then disposes that callback.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	internal partial class WRegistrationHandler : WRegistrationHandlerBase, IRegistrationHandler
	{
		private readonly ManagedCallback.UserLoginState recordcallback;

		public virtual event TEventDelegate<IGenericStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData>> StateRecordChanged
		{
			add { this.recordcallback.add(value); }
			remove { this.recordcallback.remove(value); }
		}

		public void ReleaseResources()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					base.Dispose(true);
				}
				finally
				{
					// This runs in finally, so the callback is disposed even when base disposal
					// throws.
					this.recordcallback.Dispose();
				}
			}
			else
			{
				// The finalizer path does not touch the managed callback.
				base.Dispose(false);
			}
		}
	}
}
