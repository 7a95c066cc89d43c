/*
 * Wraps a managed live-link event delegate so native code can reach it. The constructor stores the
 * delegate, takes a GCHandle on the bridge itself and keeps bound destruct and call delegates in
 * fields. Until destruct frees that handle, the bridge and both delegates it holds stay reachable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Runtime.ExceptionServices;
using System.Security;


using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
namespace CoreManagedWrapper
{
	partial class LiveLinkDelegateBridge
	{
		
		DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.ALiveLinkData>> realDelegate;
		
		/// <summary>
		/// A normal GCHandle on this bridge; it keeps the object alive with no other managed
		/// reference until Free runs.
		/// </summary>
		System.Runtime.InteropServices.GCHandle thisHandle;
		
		unsafe private void destruct()
		{
			realDelegate = null;
			// destruct must run at most once: Free on an already freed handle throws
			// InvalidOperationException.
			thisHandle.Free();
		}
		
		unsafe public delegate void DestructDelegate();
		
		private DestructDelegate destructDelegate;
		
		unsafe public delegate void CallDelegate(Garrimex.Util.NativeLiveLinkRecord* record);
		
		private CallDelegate callDelegate;
		
		unsafe public LiveLinkDelegateBridge(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.ALiveLinkData>> realDel)
		{
			realDelegate = realDel;
			// Allocated after realDelegate is set, so the pinned-alive bridge already holds its
			// target.
			System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc((object)this);
			thisHandle = handle;
			destructDelegate = this.destruct;
			// Both bound delegates are stored in fields, so they live exactly as long as the
			// bridge.
			callDelegate = this.call;
		}
	}
}
