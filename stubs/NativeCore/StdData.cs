// Stand-in for the MSVC std::basic_string, std::list head and std::optional layouts that 001 reads by name
// (32-bit: std::string 24 bytes, 16-byte inline buffer or heap pointer, size at +16, capacity at +20).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[NativeCppClass]
	public unsafe struct fp
	{
		[FieldOffset(0)] public hy._Bxty _Bx;
		[FieldOffset(16)] public uint _Mysize;
		[FieldOffset(20)] public uint _Myres;
		public bool _Large_string_engaged() => _Myres >= 16;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	public struct hy
	{
		[StructLayout(LayoutKind.Explicit, Size = 16)]
		[NativeCppClass]
		public unsafe struct _Bxty
		{
			[FieldOffset(0)] public fixed byte _Buf[16];
			[FieldOffset(0)] public byte* _Ptr;
		}
	}

	// a std::string as the registration and RMS data hand it over
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	public struct StringData { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	public unsafe struct ii
	{
		public void* _Myhead;
		public uint _Mysize;
	}

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	public unsafe struct optional<T> where T : unmanaged
	{
		public T _Value;
		public byte _Has_value;
		public bool hasValue(byte unused) => _Has_value != 0;
		public T* accessValue(byte unused) { fixed (T* p = &_Value) return p; }
	}
}
