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

// Members that the classes of NativeSearchResultsHandle.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SearchResultSet
	{
		public unsafe SearchResultSet(Garrimex.Util.SetWithEvent * obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection BeforeElementDeleted(DotNetApiInterface.TEventDelegate<DotNetApiInterface.SearchResult> deleg)
		{
			throw new System.NotSupportedException("SearchResultSet.BeforeElementDeleted: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnElementInserted(DotNetApiInterface.TEventDelegate<DotNetApiInterface.SearchResult> deleg)
		{
			throw new System.NotSupportedException("SearchResultSet.OnElementInserted: the native core gives no accessor for it");
		}
	}
}
