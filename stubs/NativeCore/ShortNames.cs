// Stand-in for the native helper classes that the C++/CLI compiler emitted into namespace CoreManagedWrapper (opaque).
// Opaque native structs keep the recorded 32-bit MSVC sizes (StructLayout Size); the stand-in pads its allocations.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoreManagedWrapper {
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bss { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bti { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bum { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bye { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bzf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cbo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cch { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ceo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cgy { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cil { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jh { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ji { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ly { }
}
