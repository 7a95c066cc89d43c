/*
 * Exposes a local-state event whose subscriptions are forwarded to one callback object, which is
 * disposed after the base.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	internal partial class WLocalProfile : WLocalProfileBase, ILocalProfile
	{
		private readonly ManagedCallback.LocalState recordcallback;

		public virtual event TEventDelegate<IGenericStateInfo<LocalStable, LocalUnstable, ALocalProfileData>> LocalStateChanged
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
					// The finally block disposes the callback even if base disposal throws.
					this.recordcallback.Dispose();
				}
			}
			else
			{
				// The finalizer path leaves the managed callback untouched.
				base.Dispose(false);
			}
		}
	}
}
