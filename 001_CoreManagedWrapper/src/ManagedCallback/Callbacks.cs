using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper.ManagedCallback
{
	/// <summary>
	/// Holds the managed handlers of one event of a W-class (its event accessors call add and remove);
	/// Dispose drops them all.
	/// </summary>
	internal abstract class CallbackHandler : IDisposable
	{
		private readonly object sync = new object();
		protected Delegate handlers;

		protected void Add(Delegate handler)
		{
			lock (this.sync)
			{
				this.handlers = Delegate.Combine(this.handlers, handler);
			}
		}

		protected void Remove(Delegate handler)
		{
			lock (this.sync)
			{
				this.handlers = Delegate.Remove(this.handlers, handler);
			}
		}

		public void Dispose()
		{
			lock (this.sync)
			{
				this.handlers = null;
			}
		}
	}

	internal class LocalState : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<LocalStable, LocalUnstable, ALocalProfileData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<LocalStable, LocalUnstable, ALocalProfileData>> value) { this.Remove(value); }
	}

	internal class MessageHandlingState : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<MessageHandlingStable, MessageHandlingUnstable, AMessageHandlerData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<MessageHandlingStable, MessageHandlingUnstable, AMessageHandlerData>> value) { this.Remove(value); }
	}

	internal class UserLoginState : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData>> value) { this.Remove(value); }
	}

	internal class TresorState : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> value) { this.Remove(value); }
	}

	internal class CredentialsList : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<TresorStable, TresorUnstable, ATresorData>> value) { this.Remove(value); }
	}

	internal partial class FileStateRecord : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<FileStable, FileUnstable, AFileData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<FileStable, FileUnstable, AFileData>> value) { this.Remove(value); }
	}

	internal partial class DirectoryStateRecord : CallbackHandler
	{
		public void add(TEventDelegate<IGenericStateInfo<DirectoryStable, DirectoryUnstable, ADirectoryData>> value) { this.Add(value); }
		public void remove(TEventDelegate<IGenericStateInfo<DirectoryStable, DirectoryUnstable, ADirectoryData>> value) { this.Remove(value); }
	}

	internal class RuntimeId : CallbackHandler
	{
		public void add(TEventDelegate<IRuntimeId> value) { this.Add(value); }
		public void remove(TEventDelegate<IRuntimeId> value) { this.Remove(value); }
	}

	internal class SyncStable : CallbackHandler
	{
		public void add(VoidDelegate value) { this.Add(value); }
		public void remove(VoidDelegate value) { this.Remove(value); }
	}
}
