/*
 * An 8-byte sequential native value type. CopyFrom passes the target and source pointers to
 * Module1.ngv, and Reset passes its pointer to Module1.ngu.
 */
namespace Garrimex.Util
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=8)]
	internal struct NativeValue
	{
		[SpecialName]
		public static unsafe void CopyFrom(NativeValue* target, NativeValue* source)
		{
			Module1.ngv(target, source);
		}

		[SpecialName]
		public static unsafe void Reset(NativeValue* value)
		{
			Module1.ngu(value);
		}
	}
}
