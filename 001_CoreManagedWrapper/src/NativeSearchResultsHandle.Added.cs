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
	unsafe partial class SearchResultSet
	{
		public unsafe SearchResultSet(Garrimex.Util.SetWithEvent * obj) : base(obj)
		{
			this.Items = Module1.Set_Items<DotNetApiInterface.SearchResult>(obj);
			this.Count = (uint)this.Items.Count;
		}

		public unsafe virtual DotNetApiInterface.IConnection BeforeElementDeleted(DotNetApiInterface.TEventDelegate<DotNetApiInterface.SearchResult> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Set_BeforeElementDeleted((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnElementInserted(DotNetApiInterface.TEventDelegate<DotNetApiInterface.SearchResult> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.Set_OnElementInserted((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
