/*
 * Exposes a message-handling state event backed by a single callback object. Disposal releases the
 * base first and then that callback.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	internal partial class WMessageHandler : WMessageHandlerBase, IMessageHandler
	{
		private readonly ManagedCallback.MessageHandlingState recordcallback;

		public virtual event TEventDelegate<IGenericStateInfo<MessageHandlingStable, MessageHandlingUnstable, AMessageHandlerData>> MessageHandlingStateChanged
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
					// This runs in finally, so the callback is disposed even if base disposal
					// throws.
					this.recordcallback.Dispose();
				}
			}
			else
			{
				// Without disposing, only the base is released.
				base.Dispose(false);
			}
		}
	}
}
