// Stand-in for the MSVC C++ standard library types (std::) of the absent native core, as 001 sees them.
// Opaque native structs keep the recorded 32-bit MSVC sizes (StructLayout Size); the stand-in pads its allocations.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std {
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct DirectorySetNative { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct FileSetNative { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct NativeConnectionStatus { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct _Nil { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct _One_then_variadic_args_t { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct _Zero_then_variadic_args_t { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct arc { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bph { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bpi { }
	[StructLayout(LayoutKind.Sequential, Size=32)]
	[NativeCppClass]
	public struct bpo { }
	[StructLayout(LayoutKind.Sequential, Size=32)]
	[NativeCppClass]
	public struct bpw { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bsq { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bul { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bva { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bxk { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bxl { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct bxy { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cas { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cat { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cau { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cbr { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cbu { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cen { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cfq { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cfr { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cfs { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cfx { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cfy { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cfz { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgd { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgh { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgi { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgj { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgk { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgl { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgm { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cgt { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cha { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct chc { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct chj { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct cjj { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct et { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct fm { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct fq { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct fr { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gd { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gh { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gi { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gj { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gn { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gp { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gq { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct gu { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct hf { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct hu { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct hw { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct hx { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct ij { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct ik { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct il { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct iv { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct jk { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct jv { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct jw { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct ks { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct kt { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct li { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct lp { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct lq { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct lr { }
	[StructLayout(LayoutKind.Sequential, Size=104)]
	[NativeCppClass]
	public struct ng { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct nh { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct nl { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct piecewise_construct_t { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct vq { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct vr { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct wd { }
	[StructLayout(LayoutKind.Sequential, Size=8)]
	[NativeCppClass]
	public struct wk { }
}
