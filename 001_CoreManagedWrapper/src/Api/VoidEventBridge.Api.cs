using System;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper
{
	partial class VoidEventBridge
	{
		/// The bridge as the core's slot takes it: its call and destruct functions.
		public IntPtr GetCallPointer()
		{
			return Marshal.GetFunctionPointerForDelegate(this.callDelegate);
		}

		public IntPtr GetDestructPointer()
		{
			return Marshal.GetFunctionPointerForDelegate(this.destructDelegate);
		}
	}
}
