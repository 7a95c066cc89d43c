using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;

// Members that the classes of BoolEventDelegateBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class BoolEventDelegateBridge
	{
		private unsafe void call([MarshalAs(UnmanagedType.U1)] bool value)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(value);
			}
		}
	}
}
