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
	partial class WRelPathSearcher
	{
		global::DotNetApiInterface.IConstSetWithEvent<global::DotNetApiInterface.SearchResult> global::DotNetApiInterface.IRelPathSearcher.GetResults()
		{
			throw new System.NotSupportedException("WRelPathSearcher.GetResults: the native core gives no function for it");
		}

		void global::DotNetApiInterface.IRelPathSearcher.Search(global::DotNetApiInterface.IProgressProvider pp)
		{
			throw new System.NotSupportedException("WRelPathSearcher.Search: the native core gives no function for it");
		}
	}
}
