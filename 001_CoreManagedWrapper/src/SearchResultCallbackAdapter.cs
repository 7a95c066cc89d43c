/*
 * Adapts a managed TEventDelegate of SearchResult to delegates that take a native SearchResult
 * pointer or signal destruction.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;

using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;




namespace CoreManagedWrapper
{
	/// <summary>
	/// C++ counterpart: TEventDelegate&lt;const Garrimex.API.SearchResult&gt;
	/// </summary>
    internal partial class SearchResultCallbackAdapter
	{
		//member attributes
		
		private DotNetApiInterface.TEventDelegate<DotNetApiInterface.SearchResult> realDelegate;
		/// <summary>
		/// A normal GCHandle on the adapter keeps it alive until destruct frees the handle.
		/// </summary>
		private System.Runtime.InteropServices.GCHandle thisHandle;
		unsafe public delegate void DestructDelegate();
		unsafe public delegate void CallDelegate(Garrimex.API.SearchResult* arg1);
		/// <summary>
		/// Kept in fields so the delegates live as long as the adapter does.
		/// </summary>
		DestructDelegate   destructDelegate;
		CallDelegate   callDelegate;

		//member functions

		void destruct()
		{
			this.realDelegate = null;
			// destruct must run only once, since freeing an already freed GCHandle throws
			// InvalidOperationException.
			thisHandle.Free();
		}

		unsafe public SearchResultCallbackAdapter (DotNetApiInterface.TEventDelegate<DotNetApiInterface.SearchResult> realDel) 
		{
			this.realDelegate = realDel;
			System.Runtime.InteropServices.GCHandle tempThisHandle;
			tempThisHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
			this.thisHandle = tempThisHandle;
			this.destructDelegate = destruct;
			this.callDelegate = call;
		}
	}
}
