/*
 * Holds a raw pointer to a native set of search results, and declares SearchResultSet on top of
 * it, which exposes a Count and a sorted managed set of Items.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using System.Collections.Generic;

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
	/// C++ counterpart: SetWithEvent&lt;const Garrimex::API::SearchResult&gt;
	/// </summary>
    internal class NativeSearchResultsHandle 
	{
		/// <summary>
		/// Stored as given by the constructor; this class neither allocates nor releases it.
		/// </summary>
		unsafe public Garrimex.Util.SetWithEvent* nativeReference;

		unsafe public NativeSearchResultsHandle(Garrimex.Util.SetWithEvent * obj)
		{
			nativeReference = obj;;
		}
	}

	/// <summary>
	/// C++ counterpart: const SetWithEvent&lt;const Garrimex::API::SearchResult&gt;
	/// </summary>
    internal partial class SearchResultSet : NativeSearchResultsHandle, IConstSetWithEvent<DotNetApiInterface.SearchResult>
	{
		public virtual uint Count {get;}

		/// <summary>
		/// Items is a SortedSet, so results come back in the order of that set's comparer.
		/// </summary>
		public virtual System.Collections.Generic.SortedSet<DotNetApiInterface.SearchResult> Items {get;}
	}
}
