using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// A directory of a tresor over its transaction bridge: its child files and their cached versions and metadata.
	/// </summary>
	internal unsafe partial class WDirectoryTransactions : DirectoryTransactionBridge, IDirectoryTransactions
	{
		public unsafe WDirectoryTransactions(Garrimex.Util.eh* p) : base(p)
		{
		}

		public override ISharedOwner<IConstDirectory, IDirectory> GetOwnedData()
		{
			Garrimex.Util.NativeDirectory owner;
			return Module1.WrapDirectorySharedOwner(Module1.Directory_GetOwnedData(&owner, real()));
		}

		public virtual IGarrimexError GetLocalOrUnloadedChildFile(string name, out IFileTransactions file)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Garrimex.Util.eg child = default(Garrimex.Util.eg);
			Module1.ToCppString(&nativeName, name);
			Module1.Directory_GetLocalOrUnloadedChildFile(&r, real(), &nativeName, &child);
			Module1.hcd(&nativeName, true, 0u);
			file = Module1.WrapFileTransactions(&child);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetSyncedChildFile(string name, out IFileTransactions file)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Garrimex.Util.eg child = default(Garrimex.Util.eg);
			Module1.ToCppString(&nativeName, name);
			Module1.Directory_GetSyncedChildFile(&r, real(), &nativeName, &child);
			Module1.hcd(&nativeName, true, 0u);
			file = Module1.WrapFileTransactions(&child);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetChildCachedFileVersion(string name, out ulong version, out bool isFresh, out ThumbnailPresence thumbnailPresence)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			ulong nativeVersion = 0;
			bool fresh = false;
			ThumbnailPresence presence = default(ThumbnailPresence);
			Module1.ToCppString(&nativeName, name);
			Module1.Directory_GetChildCachedFileVersion(&r, real(), &nativeName, &nativeVersion, &fresh, &presence);
			Module1.hcd(&nativeName, true, 0u);
			version = nativeVersion;
			isFresh = fresh;
			thumbnailPresence = presence;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetChildCachedFileMetadata(string name, out AFileMetadata metadata, out bool isFresh)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativeName;
			Garrimex.API.FileMetadata nativeMetadata = default(Garrimex.API.FileMetadata);
			bool fresh = false;
			Module1.ToCppString(&nativeName, name);
			Module1.Directory_GetChildCachedFileMetadata(&r, real(), &nativeName, &nativeMetadata, &fresh);
			Module1.hcd(&nativeName, true, 0u);
			metadata = Module1.kdm(&r) ? null : Module1.WrapFileMetadata(&nativeMetadata);
			isFresh = fresh;
			return Module1.WrapResult(&r);
		}
	}
}
