// Stand-in for the absent core engine's workspace (Garrimex::API::Workspace), its default config and settings,
// and the marshalling of managed strings and secrets into the engine's types. What the workspace does on this
// machine (objects, ids, settings, random blocks, temp directory, the languages it holds) it does; whatever needs the
// cloud (a refreshed language list too) answers through Offline as a core whose cloud can't be reached.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using NativeCore;

namespace Garrimex.Util
{
	// std::shared_ptr<Garrimex::API::Workspace>; the workspace object: config at +0, settings at +8, last auth id at +0x60
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeWorkspace { }
}

namespace NativeCore
{
	internal static unsafe class ApiObjects
	{
		// a smart handle (shared_ptr, bridge) filled in place with a live, empty core object
		public static T* Live<T>(T* handle) where T : unmanaged
		{
			Native.Clear(handle, sizeof(T));
			*(void**)handle = Offline.Object(Offline.CoreObjectSize);
			return handle;
		}

		// another handle (owner, lock) on the same core object
		public static T* Share<T>(T* handle, void* source) where T : unmanaged
		{
			Native.Clear(handle, sizeof(T));
			*(void**)handle = *(void**)source;
			return handle;
		}

		public static byte* ObjectOf(void* handle) => *(byte**)handle;

		public static Garrimex.Util.ResultBase* NoError(Garrimex.Util.ResultBase* result)
		{
			Native.Clear(result, sizeof(Garrimex.Util.ResultBase));
			return result;
		}
	}
}

internal partial class Module1
{
	// marshal_as: a managed string or secret into the engine's std::string or Secret
	internal static unsafe std.fp* ToCppString(std.fp* s, string value) => Native.WriteString(s, value);
	internal static unsafe Garrimex.Util.fv* ToCppSecret(Garrimex.Util.fv* s, SecureString value) => Native.WriteSecret(s, value);

	internal static unsafe Garrimex.API.WorkspaceConfig* WorkspaceConfig_CreateDefault(Garrimex.API.WorkspaceConfig* config, std.fp* clientVariant, Garrimex.API.BaseVersionNumber* clientVersion)
	{
		byte* data = ApiObjects.ObjectOf(ApiObjects.Live(config));
		Native.WriteString((std.fp*)data, Native.ReadString(clientVariant));
		Native.Copy(data + 24, clientVersion, 12);
		return config;
	}

	internal static unsafe Garrimex.API.WorkspaceConfig* WorkspaceConfig_Copy(Garrimex.API.WorkspaceConfig* a, Garrimex.API.WorkspaceConfig* b) => (Garrimex.API.WorkspaceConfig*)Native.Copy(a, b, sizeof(Garrimex.API.WorkspaceConfig));
	internal static unsafe void WorkspaceConfig_Destroy(Garrimex.API.WorkspaceConfig* a) => Native.Destroy(a, sizeof(Garrimex.API.WorkspaceConfig));

	// the engine's defaults: no proxy, logging with its lowest settings
	internal static unsafe Garrimex.API.WorkspaceSettings* WorkspaceSettings_CreateDefault(Garrimex.API.WorkspaceSettings* settings)
	{
		Native.Clear(settings, sizeof(Garrimex.API.WorkspaceSettings));
		return settings;
	}

	internal static unsafe Garrimex.Util.NativeWorkspace* Workspace_Create(Garrimex.Util.NativeWorkspace* workspace, Garrimex.API.WorkspaceConfig* config, Garrimex.API.WorkspaceSettings* settings)
	{
		byte* data = ApiObjects.ObjectOf(ApiObjects.Live(workspace));
		Native.Copy(data, config, sizeof(Garrimex.API.WorkspaceConfig));
		Native.Copy(data + 8, settings, sizeof(Garrimex.API.WorkspaceSettings));
		return workspace;
	}

	internal static unsafe Garrimex.Util.NativeWorkspace* Workspace_Copy(Garrimex.Util.NativeWorkspace* a, Garrimex.Util.NativeWorkspace* b) => (Garrimex.Util.NativeWorkspace*)Native.Copy(a, b, sizeof(Garrimex.Util.NativeWorkspace));
	internal static unsafe void Workspace_Destroy(Garrimex.Util.NativeWorkspace* a) => Native.Destroy(a, sizeof(Garrimex.Util.NativeWorkspace));
	internal static unsafe bool Workspace_IsNull(Garrimex.Util.NativeWorkspace* a) => Native.IsNull(a);

	internal static unsafe Garrimex.API.WorkspaceConfig* Workspace_GetConfig(Garrimex.Util.NativeWorkspace* a) => (Garrimex.API.WorkspaceConfig*)ApiObjects.ObjectOf(a);
	internal static unsafe Garrimex.API.WorkspaceSettings* Workspace_GetSettings(Garrimex.Util.NativeWorkspace* a) => (Garrimex.API.WorkspaceSettings*)(ApiObjects.ObjectOf(a) + 8);
	internal static unsafe void Workspace_SetProxySettings(Garrimex.Util.NativeWorkspace* a, Garrimex.Util.ProxySettings* b) => Native.Copy(Workspace_GetSettings(a), b, sizeof(Garrimex.Util.ProxySettings));

	internal static unsafe Garrimex.Util.ajm* Workspace_GetVersionSentinel(Garrimex.Util.ajm* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);
	internal static unsafe Garrimex.Util.alm* Workspace_GetNetworkSentinel(Garrimex.Util.alm* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);
	internal static unsafe Garrimex.Util.NativeAuthHandlerMap* Workspace_GetAuthHandlerList(Garrimex.Util.NativeAuthHandlerMap* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);
	internal static unsafe Garrimex.Util.NativeValidator* Workspace_GetValidator(Garrimex.Util.NativeValidator* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);
	internal static unsafe Garrimex.Util.ajl* Workspace_GetLogSystem(Garrimex.Util.ajl* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);
	internal static unsafe Garrimex.Util.adx* Workspace_GetDriveHandler(Garrimex.Util.adx* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);
	internal static unsafe Garrimex.Util.ajk* Workspace_GetGlobalProfile(Garrimex.Util.ajk* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.Live(result);

	// auth handlers get the workspace's next id; one not handed out yet is none
	internal static unsafe Garrimex.Util.bwt* Workspace_CreateAuthHandler(Garrimex.Util.bwt* result, Garrimex.Util.NativeWorkspace* a, Garrimex.Util.RunTimeID* id)
	{
		kzl(id, (ulong)++*(long*)(ApiObjects.ObjectOf(a) + 0x60));
		return ApiObjects.Live(result);
	}

	internal static unsafe Garrimex.Util.bwt* Workspace_GetAuthHandler(Garrimex.Util.bwt* result, Garrimex.Util.NativeWorkspace* a, Garrimex.Util.RunTimeID* id)
	{
		Native.Clear(result, sizeof(Garrimex.Util.bwt));
		ulong n = kzn(id);
		return n != 0 && n <= (ulong)*(long*)(ApiObjects.ObjectOf(a) + 0x60) ? ApiObjects.Live(result) : result;
	}

	internal static unsafe void Workspace_DestroyAuthHandler(Garrimex.Util.NativeWorkspace* a, Garrimex.Util.RunTimeID* id) => Offline.Call();

	// the languages the engine holds, code and name
	private static readonly System.Collections.Generic.Dictionary<string, string> workspaceLanguages = new System.Collections.Generic.Dictionary<string, string> {
		{ "en", "English" }, { "de", "Deutsch" }, { "hu", "Magyar" }, { "es", "Español" }, { "fr", "Français" } };

	internal static unsafe Garrimex.Util.ResultBase* Workspace_GetAvailableLanguages(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeWorkspace* a, Garrimex.Util.ProgressProvider* pp, bool refresh, std.fr* languages)
	{
		if (refresh)
			return Offline.Error(result);
		Native.WriteMap(languages, workspaceLanguages);
		return ApiObjects.NoError(result);
	}

	internal static unsafe Garrimex.Util.ResultBase* Workspace_DownloadFile(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeWorkspace* a, Garrimex.Util.ProgressProvider* pp, std.fp* url, std.fp* fileName, std.fp* downloadedFilePath) => Offline.Error(result);

	internal static unsafe void Workspace_CriticalShutdown(Garrimex.Util.NativeWorkspace* a) => Offline.Call();
	internal static unsafe void Workspace_AddEntropy(Garrimex.Util.NativeWorkspace* a, byte* buffer, uint size, double entropy) => Offline.Call();

	internal static unsafe Garrimex.Util.fv* Workspace_GenerateRandomBlock(Garrimex.Util.fv* result, Garrimex.Util.NativeWorkspace* a, uint size)
	{
		var bytes = new byte[size];
		using (var random = RandomNumberGenerator.Create())
			random.GetBytes(bytes);
		var block = new SecureString();
		foreach (byte b in bytes)
			block.AppendChar((char)b);
		return Native.WriteSecret(result, block);
	}

	internal static unsafe Garrimex.Util.ResultBase* Workspace_StartTracing(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeWorkspace* a, std.fp* filePath, uint* categories, uint count) => ApiObjects.NoError(result);
	internal static unsafe Garrimex.Util.ResultBase* Workspace_StopTracing(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeWorkspace* a) => ApiObjects.NoError(result);

	internal static unsafe Garrimex.Util.ResultBase* Workspace_GetTempDirectory(Garrimex.Util.ResultBase* result, Garrimex.Util.NativeWorkspace* a, std.fp* tempDirectory)
	{
		Native.WriteString(tempDirectory, System.IO.Path.GetTempPath());
		return ApiObjects.NoError(result);
	}
}
