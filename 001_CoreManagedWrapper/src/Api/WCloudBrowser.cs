using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The cloud browser of a tresor (ITresorTransactions.GetCloudBrowser): its directories by path, their refresh, and
	/// upload, download, create, delete, copy and move of its files and directories.
	/// </summary>
	internal unsafe partial class WCloudBrowser
	{
		public virtual IGarrimexError GetRootDirectory(out IDirectoryTransactions dir, out bool contentChanged)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.eh nativeDir = default(Garrimex.Util.eh);
			bool changed = false;
			Module1.CloudBrowser_GetRootDirectory(&r, real(), &nativeDir, &changed);
			dir = Module1.WrapDirectoryTransactions(&nativeDir);
			contentChanged = changed;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetChildDirectory(string name, IDirectoryTransactions parent, out IDirectoryTransactions dir, out bool contentChanged)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Garrimex.Util.eh nativeDir = default(Garrimex.Util.eh);
			bool changed = false;
			Module1.ToCppString(&nativeName, name);
			Module1.CloudBrowser_GetChildDirectory(&r, real(), &nativeName, ((DirectoryTransactionBridge)parent).real(), &nativeDir, &changed);
			Module1.hcd(&nativeName, true, 0u);
			dir = Module1.WrapDirectoryTransactions(&nativeDir);
			contentChanged = changed;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetDirectory(string relPath, out IDirectoryTransactions dir, out bool contentChanged)
		{
			Garrimex.Util.ResultBase r;
			std.fp path;
			Garrimex.Util.eh nativeDir = default(Garrimex.Util.eh);
			bool changed = false;
			Module1.ToCppString(&path, relPath);
			Module1.CloudBrowser_GetDirectory(&r, real(), &path, &nativeDir, &changed);
			Module1.hcd(&path, true, 0u);
			dir = Module1.WrapDirectoryTransactions(&nativeDir);
			contentChanged = changed;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError RefreshDirectory(IProgressProvider pp, IDirectoryTransactions dir)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.CloudBrowser_RefreshDirectory(&r, real(), Module1.ToNativeProgressProvider(pp), ((DirectoryTransactionBridge)dir).real()));
		}

		public virtual IGarrimexError RefreshDirectoryIfNeeded(IProgressProvider pp, IDirectoryTransactions dir, out bool wasChanged)
		{
			Garrimex.Util.ResultBase r;
			bool changed = false;
			Module1.CloudBrowser_RefreshDirectoryIfNeeded(&r, real(), Module1.ToNativeProgressProvider(pp), ((DirectoryTransactionBridge)dir).real(), &changed);
			wasChanged = changed;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError RefreshFileHeader(IProgressProvider pp, IFileTransactions file, ulong version)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.CloudBrowser_RefreshFileHeader(&r, real(), Module1.ToNativeProgressProvider(pp), ((FileTransactionBridge)file).real(), version));
		}

		public virtual IGarrimexError RefreshFileHeaderIfNeeded(IProgressProvider pp, IFileTransactions file, out bool refreshNeeded)
		{
			Garrimex.Util.ResultBase r;
			bool needed = false;
			Module1.CloudBrowser_RefreshFileHeaderIfNeeded(&r, real(), Module1.ToNativeProgressProvider(pp), ((FileTransactionBridge)file).real(), &needed);
			refreshNeeded = needed;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError UploadFilesAndDirectories(IProgressProvider pp, IDictionary<string, Tuple<string, bool>> namesToFsPathAndIsDir, string targetRelPath,
			bool resurrected, bool mergeDirs, AdhocFileCollisionHandling handling, out IDictionary<Tuple<string, PathType>, IGarrimexError> results)
		{
			Garrimex.Util.ResultBase r;
			std.fp target;
			int count = namesToFsPathAndIsDir.Count;
			var fsPaths = new List<string>();
			var isDirs = new bool[count];
			foreach (Tuple<string, bool> item in namesToFsPathAndIsDir.Values)
			{
				isDirs[fsPaths.Count] = item.Item2;
				fsPaths.Add(item.Item1);
			}
			std.fp* names = Module1.ToCppStrings(namesToFsPathAndIsDir.Keys);
			std.fp* paths = Module1.ToCppStrings(fsPaths);
			var itemResults = (Garrimex.Util.ResultBase*)Module1.@new((uint)(count * sizeof(Garrimex.Util.ResultBase)));
			Module1.ToCppString(&target, targetRelPath);
			fixed (bool* d = isDirs)
			{
				Module1.CloudBrowser_UploadFilesAndDirectories(&r, real(), Module1.ToNativeProgressProvider(pp), names, paths, d, (uint)count, &target, resurrected, mergeDirs, (byte)handling, itemResults);
			}
			results = new Dictionary<Tuple<string, PathType>, IGarrimexError>();
			string parent = (targetRelPath ?? "").TrimEnd('/', '\\');
			int i = 0;
			foreach (string name in namesToFsPathAndIsDir.Keys)
			{
				results[Tuple.Create(parent.Length == 0 ? name : parent + "/" + name, isDirs[i] ? PathType.Directory : PathType.File)] = Module1.WrapResult(itemResults + i);
				i++;
			}
			Module1.FreeCppStrings(names, count);
			Module1.FreeCppStrings(paths, count);
			Module1.hcd(&target, true, 0u);
			Module1.delete(itemResults);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError DownloadFile(IProgressProvider pp, string fileRelPath, string fsPathToSave)
		{
			return WithPaths(fileRelPath, fsPathToSave, (r, a, b) => Module1.CloudBrowser_DownloadFile(r, real(), Module1.ToNativeProgressProvider(pp), a, b));
		}

		public virtual IGarrimexError DownloadDirectory(IProgressProvider pp, string dirRelPath, string targetFsFolder)
		{
			return WithPaths(dirRelPath, targetFsFolder, (r, a, b) => Module1.CloudBrowser_DownloadDirectory(r, real(), Module1.ToNativeProgressProvider(pp), a, b));
		}

		public virtual IGarrimexError CreateDirectory(IProgressProvider pp, string name, string parentRelPath)
		{
			return WithPaths(name, parentRelPath, (r, a, b) => Module1.CloudBrowser_CreateDirectory(r, real(), Module1.ToNativeProgressProvider(pp), a, b));
		}

		public virtual IGarrimexError DeleteFilesAndDirectories(IProgressProvider pp, IList<Tuple<string, bool>> relPathsAndIsDir)
		{
			Garrimex.Util.ResultBase r;
			var relPaths = new List<string>();
			var isDirs = new bool[relPathsAndIsDir.Count];
			foreach (Tuple<string, bool> item in relPathsAndIsDir)
			{
				isDirs[relPaths.Count] = item.Item2;
				relPaths.Add(item.Item1);
			}
			std.fp* paths = Module1.ToCppStrings(relPaths);
			fixed (bool* d = isDirs)
			{
				Module1.CloudBrowser_DeleteFilesAndDirectories(&r, real(), Module1.ToNativeProgressProvider(pp), paths, d, (uint)relPaths.Count);
			}
			Module1.FreeCppStrings(paths, relPaths.Count);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CopyFile(IProgressProvider pp, string sourceRelPath, string targetFolderRelPath, string fileName, bool overwrite)
		{
			return WithPaths(sourceRelPath, targetFolderRelPath, fileName, (r, a, b, c) => Module1.CloudBrowser_CopyFile(r, real(), Module1.ToNativeProgressProvider(pp), a, b, c, overwrite));
		}

		public virtual IGarrimexError MoveFile(IProgressProvider pp, string sourceRelPath, string targetFolderRelPath, string fileName, bool overwrite)
		{
			return WithPaths(sourceRelPath, targetFolderRelPath, fileName, (r, a, b, c) => Module1.CloudBrowser_MoveFile(r, real(), Module1.ToNativeProgressProvider(pp), a, b, c, overwrite));
		}

		public virtual bool IsFileSubjectToDrm(string fileName)
		{
			std.fp name;
			Module1.ToCppString(&name, fileName);
			bool subject = Module1.CloudBrowser_IsFileSubjectToDrm(real(), &name);
			Module1.hcd(&name, true, 0u);
			return subject;
		}

		private unsafe delegate void CoreCall2(Garrimex.Util.ResultBase* result, std.fp* a, std.fp* b);

		private unsafe delegate void CoreCall3(Garrimex.Util.ResultBase* result, std.fp* a, std.fp* b, std.fp* c);

		// a core call on two or three strings of the browser, its result as the API's error
		private static unsafe IGarrimexError WithPaths(string a, string b, CoreCall2 call)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeA, nativeB;
			Module1.ToCppString(&nativeA, a);
			Module1.ToCppString(&nativeB, b);
			call(&r, &nativeA, &nativeB);
			Module1.hcd(&nativeA, true, 0u);
			Module1.hcd(&nativeB, true, 0u);
			return Module1.WrapResult(&r);
		}

		private static unsafe IGarrimexError WithPaths(string a, string b, string c, CoreCall3 call)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeA, nativeB, nativeC;
			Module1.ToCppString(&nativeA, a);
			Module1.ToCppString(&nativeB, b);
			Module1.ToCppString(&nativeC, c);
			call(&r, &nativeA, &nativeB, &nativeC);
			Module1.hcd(&nativeA, true, 0u);
			Module1.hcd(&nativeB, true, 0u);
			Module1.hcd(&nativeC, true, 0u);
			return Module1.WrapResult(&r);
		}
	}
}
