
// Members that the classes of ActivityWallEventBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class ActivityWallEventBridge
	{
		private unsafe void call(NativeActivityWallState* state)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapActivityWallItem(state));
			}
		}
	}
}
