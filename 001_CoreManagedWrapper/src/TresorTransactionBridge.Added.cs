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

// Members that the classes of TresorTransactionBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class TresorTransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstTresor, ITresor> GetOwnedData()
		{
			Garrimex.Util.SharedOwner owner;
			return new TresorSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}
