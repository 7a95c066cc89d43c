using DotNetApiInterface;

// Members that the classes of TresorHandlerBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class TresorHandlerBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstTresorHandler, DotNetApiInterface.ITresorHandler> GetOwnedData()
		{
			throw new System.NotSupportedException("TresorHandlerBridge.GetOwnedData: the native core gives no accessor for it");
		}
	}
}
