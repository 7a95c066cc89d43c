// Stand-in for the absent core engine's cloud browser of a tresor (Garrimex::API::CloudBrowser): a core whose cloud
// can't be reached. The browser's directories, file headers, uploads, downloads and changes all live in the cloud, so
// each call answers with Offline's error and hands out no directory.
using Garrimex.Util;
using NativeCore;
using R = Garrimex.Util.ResultBase;
using PP = Garrimex.Util.ProgressProvider;

internal partial class Module1
{
	internal static unsafe R* CloudBrowser_GetRootDirectory(R* result, ee* a, eh* dir, bool* contentChanged) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_GetChildDirectory(R* result, ee* a, std.fp* name, eh* parent, eh* dir, bool* contentChanged) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_GetDirectory(R* result, ee* a, std.fp* relPath, eh* dir, bool* contentChanged) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_RefreshDirectory(R* result, ee* a, PP* pp, eh* dir) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_RefreshDirectoryIfNeeded(R* result, ee* a, PP* pp, eh* dir, bool* wasChanged) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_RefreshFileHeader(R* result, ee* a, PP* pp, eg* file, ulong version) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_RefreshFileHeaderIfNeeded(R* result, ee* a, PP* pp, eg* file, bool* refreshNeeded) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_UploadFilesAndDirectories(R* result, ee* a, PP* pp, std.fp* names, std.fp* fsPaths, bool* isDirs, uint count,
		std.fp* targetRelPath, bool resurrected, bool mergeDirs, byte handling, R* results)
	{
		for (uint i = 0; i < count; i++)
			Offline.Error(results + i);
		return Offline.Error(result);
	}
	internal static unsafe R* CloudBrowser_DownloadFile(R* result, ee* a, PP* pp, std.fp* fileRelPath, std.fp* fsPathToSave) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_DownloadDirectory(R* result, ee* a, PP* pp, std.fp* dirRelPath, std.fp* targetFsFolder) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_CreateDirectory(R* result, ee* a, PP* pp, std.fp* name, std.fp* parentRelPath) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_DeleteFilesAndDirectories(R* result, ee* a, PP* pp, std.fp* relPaths, bool* isDirs, uint count) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_CopyFile(R* result, ee* a, PP* pp, std.fp* sourceRelPath, std.fp* targetFolderRelPath, std.fp* fileName, bool overwrite) => Offline.Error(result);
	internal static unsafe R* CloudBrowser_MoveFile(R* result, ee* a, PP* pp, std.fp* sourceRelPath, std.fp* targetFolderRelPath, std.fp* fileName, bool overwrite) => Offline.Error(result);
	// DRM covers the files of a rights-managed tresor; whether a tresor is one comes from the cloud, so none is
	internal static unsafe bool CloudBrowser_IsFileSubjectToDrm(ee* a, std.fp* fileName) => false;
}
