using System;
using System.Runtime.InteropServices;
using Garrimex.API;
using Garrimex.Util;
using DotNetApiInterface;

// Members that the classes of C-Bindings_Controller.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class TransactionBridgeBase
	{
		public virtual unsafe void forceDispose()
		{
			TransactionBridgeNative* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Module1.delete(p, 8u);
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	unsafe partial class TransactionBridge
	{
		public virtual DotNetApiInterface.ISharedOwner<IConstController, IController> GetOwnedData()
		{
			NativeController owner;
			return new ControllerOwner(Module1.Bridge_GetOwnedData(&owner, this.nativeObject));
		}
	}
}
