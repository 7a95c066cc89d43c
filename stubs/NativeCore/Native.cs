// Stand-in for the C runtime memory and the MSVC value types (operator new/delete, memmove, std::string,
// std::vector, std::map of strings, time values, secrets) that the absent native core uses under 001.
// The decompiled 001 keeps its 32-bit MSVC offsets; this machine is 64-bit, so every block is padded so that a
// pointer fits where an x86 one was recorded. std::string: 16-byte inline buffer (or heap pointer), size at +16,
// capacity at +20. A secret (Garrimex.Util.fv, 12 bytes) holds the number of its text in Native's table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace NativeCore
{
	internal static unsafe class Native
	{
		private static readonly List<string> secrets = new List<string> { null };
		private static readonly List<IntPtr> paths = new List<IntPtr> { (IntPtr)New(24) };

		public static void* New(uint size)
		{
			int bytes = (int)size * 2 + 16;
			byte* p = (byte*)Marshal.AllocHGlobal(bytes);
			Clear(p, bytes);
			return p;
		}

		public static void Delete(void* p)
		{
			if (p != null)
				Marshal.FreeHGlobal((IntPtr)p);
		}

		public static void Clear(void* p, int size)
		{
			for (int i = 0; i < size; i++)
				((byte*)p)[i] = 0;
		}

		public static void* Copy(void* destination, void* source, int size)
		{
			if (destination != null && source != null && destination != source)
				Buffer.MemoryCopy(source, destination, size, size);
			return destination;
		}

		public static void Destroy(void* p, int size)
		{
			if (p != null)
				Clear(p, size);
		}

		// A handle or smart pointer is null while its stored pointer is.
		public static bool IsNull(void* handle) => handle == null || *(IntPtr*)handle == IntPtr.Zero;

		// std::vector<T>: begin and end pointer at the start.
		public static T[] ToArray<T>(void* vector) where T : unmanaged
		{
			if (vector == null)
				return new T[0];
			T* first = *(T**)vector, last = *((T**)vector + 1);
			if (first == null || last <= first)
				return new T[0];
			var result = new T[last - first];
			for (long i = 0; i < result.Length; i++)
				result[i] = first[i];
			return result;
		}

		public static bool IsLargeString(std.fp* s) => *(uint*)((byte*)s + 20) >= 16;

		public static string ReadString(std.fp* s)
		{
			if (s == null)
				return string.Empty;
			int size = *(int*)((byte*)s + 16);
			byte* text = IsLargeString(s) ? *(byte**)s : (byte*)s;
			return size == 0 ? string.Empty : Encoding.UTF8.GetString(text, size);
		}

		public static std.fp* WriteString(std.fp* s, string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			Clear(s, 24);
			byte* text = (byte*)s;
			if (bytes.Length >= 16) {
				text = (byte*)New((uint)bytes.Length + 1);
				*(byte**)s = text;
			}
			Marshal.Copy(bytes, 0, (IntPtr)text, bytes.Length);
			text[bytes.Length] = 0;
			*(int*)((byte*)s + 16) = bytes.Length;
			*(int*)((byte*)s + 20) = Math.Max(bytes.Length, 15);
			return s;
		}

		// std::string::_Tidy_deallocate: frees the heap text and leaves an empty inline string.
		public static void FreeString(std.fp* s)
		{
			if (s == null)
				return;
			if (IsLargeString(s))
				Delete(*(byte**)s);
			Clear(s, 24);
		}

		public static SecureString ReadSecret(Garrimex.Util.fv* secret)
		{
			var result = new SecureString();
			int id = secret == null ? 0 : *(int*)secret;
			string text = id > 0 && id < secrets.Count ? secrets[id] : null;
			foreach (char c in text ?? string.Empty)
				result.AppendChar(c);
			return result;
		}

		public static Garrimex.Util.fv* WriteSecret(Garrimex.Util.fv* secret, SecureString value)
		{
			IntPtr bstr = value == null ? IntPtr.Zero : Marshal.SecureStringToBSTR(value);
			try {
				lock (secrets) {
					secrets.Add(bstr == IntPtr.Zero ? string.Empty : Marshal.PtrToStringBSTR(bstr));
					*(int*)secret = secrets.Count - 1;
				}
			} finally {
				if (bstr != IntPtr.Zero)
					Marshal.ZeroFreeBSTR(bstr);
			}
			return secret;
		}

		public static T[] Items<T>(void* vector, int elementSize, Func<IntPtr, T> read)
		{
			if (vector == null)
				return new T[0];
			byte* first = *(byte**)vector, last = *((byte**)vector + 1);
			if (first == null || last <= first)
				return new T[0];
			var result = new T[(last - first) / elementSize];
			for (int i = 0; i < result.Length; i++)
				result[i] = read((IntPtr)(first + i * elementSize));
			return result;
		}

		// std::map<std::string, std::string> (_Tree): its head node at +0 (the x86 size at +4 lies under the 64-bit pointer;
		// the reader walks the nodes). A node: _Left, _Parent, _Right (pointer-sized), _Color, _Isnil, then key and value
		// strings at +32 and +56. The head is the nil node: its _Parent is the root, _Left the first node, _Right the last.
		public static void WriteMap(void* map, IEnumerable<KeyValuePair<string, string>> items)
		{
			byte** head = (byte**)New(80), last = head;
			head[0] = head[1] = head[2] = (byte*)head;
			((byte*)head)[25] = 1;
			foreach (var item in items.OrderBy(i => i.Key, StringComparer.Ordinal)) {
				// in order, each node the right child of the one before
				byte** node = (byte**)New(80);
				node[0] = node[2] = (byte*)head;
				node[1] = (byte*)last;
				if (last == head) head[0] = head[1] = (byte*)node; else last[2] = (byte*)node;
				head[2] = (byte*)node;
				WriteString((std.fp*)(node + 4), item.Key);
				WriteString((std.fp*)(node + 7), item.Value);
				last = node;
			}
			*(byte***)map = head;
		}

		public static IDictionary<string, string> ReadMap(void* map)
		{
			var result = new Dictionary<string, string>();
			byte** head = map == null ? null : *(byte***)map;
			for (byte** node = head == null ? null : (byte**)head[0]; node != null && node != head; ) {
				result[ReadString((std.fp*)(node + 4))] = ReadString((std.fp*)(node + 7));
				// the next in order: the first of the right subtree, else the nearest ancestor reached from its left
				if ((byte**)node[2] != head)
					for (node = (byte**)node[2]; (byte**)node[0] != head; node = (byte**)node[0]) { }
				else {
					while ((byte**)node[1] != head && node == (byte**)((byte**)node[1])[2])
						node = (byte**)node[1];
					node = (byte**)node[1];
				}
			}
			return result;
		}

		// Garrimex::Util::RelPath: the number of its text in the path table at +0, its kind at +4.
		public static std.fp* PathString(Garrimex.Util.RelPath* path)
		{
			int id = path == null ? 0 : *(int*)path;
			lock (paths)
				return (std.fp*)paths[id > 0 && id < paths.Count ? id : 0];
		}

		public static int PathKind(Garrimex.Util.RelPath* path) => path == null ? 0 : *((int*)path + 1);

		public static Garrimex.Util.RelPath* WritePath(Garrimex.Util.RelPath* path, string text, int kind)
		{
			var s = WriteString((std.fp*)New(24), text);
			lock (paths) {
				paths.Add((IntPtr)s);
				*(int*)path = paths.Count - 1;
			}
			*((int*)path + 1) = kind;
			return path;
		}

		// Garrimex::Util::DateTime: seconds since 1970-01-01 UTC (time_t).
		public static DateTime ReadDateTime(Garrimex.Util.DateTime* time) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time == null ? 0 : *(long*)time).ToLocalTime();

		// Garrimex::Util::TimeSpan: whole seconds.
		public static double ReadSeconds(Garrimex.Util.TimeSpan* span) => span == null ? 0 : *(long*)span;
	}

	// The one place where the stand-in answers for the engine itself: a core whose cloud can't be reached.
	// It has no data, so state queries give the first state, lists are empty, transactions never run;
	// the objects it hands out are live, empty (zeroed) blocks of the native object's size.
	internal static unsafe class Offline
	{
		public static void Call() { }

		public static T Result<T>() => default(T);

		public static void* Object(uint size) => Native.New(size);

		// x86 size of a core object: a state record keeps its data at +128
		public const uint CoreObjectSize = 512;

		// the core's own error for whatever needs the cloud: GarrimexErrorCode.NetworkConnectionError; its text starts with the
		// code's name, which the GUI reads back (ExtensionMethods.ToGarrimexErrorCode)
		public const int ConnectionError = (int)DotNetApiInterface.Enums.GarrimexErrorCode.NetworkConnectionError;
		public const string ConnectionErrorText = "NetworkConnectionError: the Zenlavo cloud can't be reached.";

		public static Garrimex.Util.ResultBase* Error(Garrimex.Util.ResultBase* result)
		{
			result->hasError = 1;
			result->error.code = ConnectionError;
			Native.WriteString(&result->error.message, ConnectionErrorText);
			return result;
		}

		// the transaction states of a record: always none
		public static std.vector<T>* States<T>() where T : unmanaged => (std.vector<T>*)NoStates<T>.Vector;

		private static class NoStates<T> where T : unmanaged
		{
			public static readonly System.IntPtr Vector = (System.IntPtr)Native.New(12);
		}
	}
}
