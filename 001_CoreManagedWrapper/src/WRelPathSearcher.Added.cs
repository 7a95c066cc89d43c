using System.Runtime.ExceptionServices;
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

// Members that the classes of WRelPathSearcher.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class WRelPathSearcher
	{
		global::DotNetApiInterface.IConstSetWithEvent<global::DotNetApiInterface.SearchResult> global::DotNetApiInterface.IRelPathSearcher.GetResults()
		{
			return new SearchResultSet(Module1.RelPathSearcher_GetResults(this.nativeObject));
		}

		void global::DotNetApiInterface.IRelPathSearcher.Search(global::DotNetApiInterface.IProgressProvider pp)
		{
			Module1.RelPathSearcher_Search(this.nativeObject, Module1.ToNativeProgressProvider(pp));
		}
	}
}
