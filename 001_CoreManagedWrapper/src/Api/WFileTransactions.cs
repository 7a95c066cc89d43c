using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// A file of a tresor (IDirectoryTransactions.GetLocalOrUnloadedChildFile, GetSyncedChildFile) over its
	/// transaction bridge: its thumbnail.
	/// </summary>
	internal unsafe partial class WFileTransactions : FileTransactionBridge, IFileTransactions
	{
		public unsafe WFileTransactions(Garrimex.Util.eg* p) : base(p)
		{
		}

		public override ISharedOwner<IConstFile, IFile> GetOwnedData()
		{
			Garrimex.Util.NativeFile owner;
			return Module1.WrapFileSharedOwner(Module1.File_GetOwnedData(&owner, real()));
		}

		public virtual IGarrimexError GetThumbnail(out AThumbnailMetadata thumbnail)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.ThumbnailMetadata metadata = default(Garrimex.Util.ThumbnailMetadata);
			Module1.File_GetThumbnail(&r, real(), &metadata);
			thumbnail = Module1.kdm(&r) ? null : Module1.WrapThumbnailMetadata(&metadata);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError HasThumbnail(out ThumbnailPresence thumbnailPresence)
		{
			Garrimex.Util.ResultBase r;
			ThumbnailPresence presence = default(ThumbnailPresence);
			Module1.File_HasThumbnail(&r, real(), &presence);
			thumbnailPresence = presence;
			return Module1.WrapResult(&r);
		}
	}
}
