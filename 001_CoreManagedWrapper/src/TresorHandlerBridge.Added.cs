using DotNetApiInterface;

// Members that the classes of TresorHandlerBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	unsafe partial class TresorHandlerBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstTresorHandler, DotNetApiInterface.ITresorHandler> GetOwnedData()
		{
			Garrimex.Util.HandlerSharedOwner owner;
			return new TresorHandleSharedOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}
