/*
 * Exposes three state events, and each one forwards its subscriptions to its own callback object.
 * All three events carry the same state-info delegate type. Disposal releases the base first and
 * then the callbacks.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	internal partial class WTresor : WTresorBase, ITresor
	{

		private readonly ManagedCallback.TresorState stateRecordChanged;
		private readonly ManagedCallback.CredentialsList readyUserListChanged;
		private readonly ManagedCallback.CredentialsList fullUserListChanged;

		public virtual event TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> StateRecordChanged
		{
			add { this.stateRecordChanged.add(value); }
			remove { this.stateRecordChanged.remove(value); }
		}

		public virtual event TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> ReadyUserListChanged
		{
			add { this.readyUserListChanged.add(value); }
			remove { this.readyUserListChanged.remove(value); }
		}

		public virtual event TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> FullUserListChanged
		{
			add { this.fullUserListChanged.add(value); }
			remove { this.fullUserListChanged.remove(value); }
		}

		public void ReleaseResources()
		{
		}

		/// <summary>
		/// The nested finally blocks dispose the full list callback, then the ready list callback,
		/// then the state callback. Each one is still disposed if the base or an earlier callback
		/// throws.
		/// </summary>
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
					try
					{
						this.fullUserListChanged.Dispose();
					}
					finally
					{
						try
						{
							this.readyUserListChanged.Dispose();
						}
						finally
						{
							this.stateRecordChanged.Dispose();
						}
					}
				}
			}
			else
			{
				// The finalizer path releases only the base.
				base.Dispose(false);
			}
		}
	}
}
