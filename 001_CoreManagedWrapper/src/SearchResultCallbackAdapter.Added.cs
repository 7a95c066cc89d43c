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

// Members that the classes of SearchResultCallbackAdapter.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SearchResultCallbackAdapter
	{
		private unsafe void call(Garrimex.API.SearchResult* arg1)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapSearchResult(arg1));
			}
		}
	}
}
