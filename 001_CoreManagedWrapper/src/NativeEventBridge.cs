/*
 * Holds a managed event callback behind two delegates for native code, with a GCHandle keeping the
 * bridge alive until destruct frees it.
 */
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	internal partial class NativeEventBridge
	{
		private void destruct()
		{
			realDelegate = null;
			thisHandle.Free();
		}

		public unsafe NativeEventBridge(TEventDelegate<DotNetApiInterface.IStateRecord<VersionState, AVersionSentinelData>> realDel)
		{
			realDelegate = realDel;
			// The handle roots this object, so it is not collected while native code may still
			// call in.
			var h = GCHandle.Alloc(this);
			thisHandle = h;
			destructDelegate = new DestructDelegate(this.destruct);
			callDelegate = new CallDelegate(this.call);
		}

		unsafe public delegate void CallDelegate(NativeEventArgs2* args);
		public delegate void DestructDelegate();

		private TEventDelegate<DotNetApiInterface.IStateRecord<VersionState, AVersionSentinelData>> realDelegate;
		private GCHandle thisHandle;

		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;
	}
}
