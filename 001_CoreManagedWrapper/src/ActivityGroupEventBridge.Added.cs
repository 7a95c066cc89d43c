using DotNetApiInterface;

// Members that the classes of ActivityGroupEventBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class ActivityGroupEventBridge
	{
		private unsafe void call(Garrimex.API.AActivityGroup* group)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapActivityGroup(group));
			}
		}
	}
}
