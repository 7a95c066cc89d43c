/*
 * Bridges a managed handler for ActivityWallState records to delegates that can be handed out: the
 * constructor stores the handler, takes a GCHandle on the bridge and caches delegates bound to
 * destruct and call. The handle keeps the bridge reachable until destruct frees it.
 */
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	internal partial class ActivityWallEventBridge
	{
		public unsafe delegate void CallDelegate(NativeActivityWallState* state);
		public delegate void DestructDelegate();

		private DotNetApiInterface.TEventDelegate<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> realDelegate;
		private GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;

		private void destruct()
		{
			realDelegate = null;
			// GCHandle.Free throws if the handle was already freed, so destruct must run only once
			// per bridge.
			thisHandle.Free();
		}

		public unsafe ActivityWallEventBridge(DotNetApiInterface.TEventDelegate<IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> realDel)
		{
			realDelegate = realDel;
			var thisHandle = GCHandle.Alloc(this);
			this.thisHandle = thisHandle;
			this.destructDelegate = destruct;
			this.callDelegate = call;
		}
	}
}
