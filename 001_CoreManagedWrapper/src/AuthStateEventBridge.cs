/*
 * Bridges a managed handler for (IRuntimeId, AuthState record) events to cached delegates: call
 * takes a RunTimeID* and NativeEventArgs*, and destruct clears the handler. A GCHandle on the
 * bridge keeps it reachable until destruct frees that handle.
 */
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	internal partial class AuthStateEventBridge
	{
		public delegate void DestructDelegate();
		public unsafe delegate void CallDelegate(RunTimeID* id, NativeEventArgs* args);

		private DotNetApiInterface.TEventDelegate<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>> realDelegate;
		private GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;

		private void destruct()
		{
			realDelegate = null;
			// Freeing an already freed GCHandle throws, so destruct must not run twice.
			thisHandle.Free();
		}

		public unsafe AuthStateEventBridge(DotNetApiInterface.TEventDelegate<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>> realDel)
		{
			realDelegate = realDel;
			var thisHandle = GCHandle.Alloc(this);
			this.thisHandle = thisHandle;
			this.destructDelegate = destruct;
			this.callDelegate = call;
		}
	}
}
