// Stand-in for the native Garrimex::Util value classes and smart handles that 001 reads or calls into by name
// (32-bit MSVC sizes; a handle holds the pointer to its core object at its start).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NativeCore;

namespace Garrimex.Util
{
	public enum PathType { PT_File, PT_Folder }

	// seconds since 1970-01-01 UTC
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public struct DateTime { }

	// whole seconds
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public struct TimeSpan { }

	// a secret text: the stand-in keeps the number of its text in Native's table at the start
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	public struct fv { }

	// a relative path: the number of its text in Native's path table at +0, its PathType at +4
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	public struct RelPath { }

	[StructLayout(LayoutKind.Explicit, Size = 68)]
	[NativeCppClass]
	public struct ProxySettings
	{
		[FieldOffset(0)] public byte type;
		[FieldOffset(4)] public std.fp host;
		[FieldOffset(0x1c)] public ushort port;
		[FieldOffset(0x1e)] public byte useAuth;
		[FieldOffset(0x20)] public std.fp user;
		[FieldOffset(0x38)] public fv password;
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	[NativeCppClass]
	public struct BandwidthSettings
	{
		[FieldOffset(0)] public long maxUploadSpeed;
		[FieldOffset(16)] public long maxDownloadSpeed;
	}

	[StructLayout(LayoutKind.Explicit, Size = 28)]
	[NativeCppClass]
	public struct GarrimexError
	{
		[FieldOffset(0)] public int code;
		[FieldOffset(4)] public std.fp message;
	}

	[StructLayout(LayoutKind.Explicit, Size = 32)]
	[NativeCppClass]
	public struct ResultBase
	{
		[FieldOffset(0)] public byte hasError;
		[FieldOffset(4)] public GarrimexError error;
	}

	[StructLayout(LayoutKind.Explicit, Size = 384)]
	[NativeCppClass]
	public struct NativeLiveLinkRecord
	{
		[FieldOffset(128)] public Garrimex.API.LiveLinkStates.Data Data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct TransactionBridge
	{
		public bool isNull() { fixed (TransactionBridge* p = &this) return Native.IsNull(p); }
		public static TransactionBridge* moveNewObject(TransactionBridge* p, TransactionBridge* from) => (TransactionBridge*)Native.Copy(p, from, sizeof(TransactionBridge));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct RelPathSearcher
	{
		public bool isNull() { fixed (RelPathSearcher* p = &this) return Native.IsNull(p); }
		public static RelPathSearcher* moveNewObject(RelPathSearcher* p, RelPathSearcher* from) => (RelPathSearcher*)Native.Copy(p, from, sizeof(RelPathSearcher));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct SharedOwner
	{
		public static SharedOwner* moveNewObject(SharedOwner* p, SharedOwner* from) => (SharedOwner*)Native.Copy(p, from, sizeof(SharedOwner));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct HandlerSharedOwner
	{
		public static HandlerSharedOwner* moveNewObject(HandlerSharedOwner* p, HandlerSharedOwner* from) => (HandlerSharedOwner*)Native.Copy(p, from, sizeof(HandlerSharedOwner));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct Lock
	{
		public static Lock* moveNewObject(Lock* p, Lock* from) => (Lock*)Native.Copy(p, from, sizeof(Lock));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct ConstLock
	{
		public static ConstLock* moveNewObject(ConstLock* p, ConstLock* from) => (ConstLock*)Native.Copy(p, from, sizeof(ConstLock));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct HandlerLock
	{
		public static HandlerLock* moveNewObject(HandlerLock* p, HandlerLock* from) => (HandlerLock*)Native.Copy(p, from, sizeof(HandlerLock));
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	public unsafe struct HandlerConstLock
	{
		public static HandlerConstLock* moveNewObject(HandlerConstLock* p, HandlerConstLock* from) => (HandlerConstLock*)Native.Copy(p, from, sizeof(HandlerConstLock));
	}
}
